/*
 * Wraps a platform video implementor as a UI element. The constructor asks the implementor factory
 * for an implementor bound to this element. Each property and SetPlayer pass straight through to
 * it, and disposing releases it.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.Video.Core.Property;

namespace Cyrodor.Video.Core
{
    /// <summary>
    /// Element that shows the picture of a video player; every property goes to the platform
    /// implementor.
    /// </summary>
    public class VideoElement : UIElement, IVideoProperty
    {
        private IVideoPropertyImp videoImp;

        public VideoElement()
        {
            videoImp = PropertyImplementorFactory.Instance.MakeProperty<IVideoPropertyImp>(this);
        }

        /// <summary>
        /// This property is write-only: it has no getter, so its current setting cannot be read
        /// back through the element.
        /// </summary>
        public bool UseDefaultControls
        {
            set => videoImp.UseDefaultControls = value;
        }

        public VideoContentMode VideoContentMode
        {
            get => videoImp.VideoContentMode;
            set => videoImp.VideoContentMode = value;
        }

        public void SetPlayer(IVideoPlayer videoPlayer)
        {
            videoImp.SetPlayer(videoPlayer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                videoImp?.Dispose();
                videoImp = null;
            }

            base.Dispose(disposing);
        }
    }
}
