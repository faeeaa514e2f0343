/*
 * Plain holder that pairs a Device with string Id and Name values and a PlaybackType, as four
 * settable properties with no logic.
 */
namespace SyviRen.Core.Cast
{
    using VeldaVo;

    public class CastDeviceItem
    {
        public Device Device
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public PlaybackType PlaybackType
        {
            get;
            set;
        }
    }
}
