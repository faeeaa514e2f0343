namespace Cyrodor.Chromecast.Android.API
{
    /// <summary>
    /// Ids of the MediaRouter resources this library's cast button reads (its theme, style and
    /// attributes).
    /// </summary>
    public partial class Resource
    {
        public static class Attribute
        {
            public const int mediaRouteButtonStyle = 0x7f040101;
            public const int externalRouteEnabledDrawable = 0x7f040102;
        }

        public static class Style
        {
            public const int Theme_MediaRouter = 0x7f0f0101;
        }

        public static class Styleable
        {
            public static readonly int[] MediaRouteButton = { Attribute.externalRouteEnabledDrawable };
            public const int MediaRouteButton_externalRouteEnabledDrawable = 0;
        }
    }
}
