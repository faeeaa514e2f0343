/*
 * Declares the video content modes and a property contract that attaches an IVideoPlayer and sets
 * its content mode.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.Video.Core
{
    public enum VideoContentMode
    {
        Fill,
        AspectFit,
        AspectFill
    }
}

namespace Cyrodor.Video.Core.Property
{
    public interface IVideoProperty
    {
        void SetPlayer(IVideoPlayer videoPlayer);
        /// <summary>
        /// This property is write-only and has no getter.
        /// </summary>
        bool UseDefaultControls{set;}
        VideoContentMode VideoContentMode{get;set;}
    }
}
