/*
 * CreateView must run before ImageElement is read, since the property stays null until then; it
 * then fills the page with a single stretched image.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using SyviRen.Core.Values;

namespace SyviRen.Core.View.HomeCollectionViews
{
    /// <summary>
    /// One hero banner page: a full-size image over a black background.
    /// </summary>
    public class HeroBannerItemView : UIElementAbsoluteContainer
    {
        public IImageElement ImageElement { get; private set; }

        public void CreateView()
        {
			BackgroundColor = Colors.Black;

            // AspectFill crops the image so it covers the whole page, and the loading colour fills
            // the area behind it.
            ImageElement = new ImageElement()
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                BackgroundColor = Colors.ImageLoadingColor,
                ContentMode = ContentMode.AspectFill,
            };

			AddChild(ImageElement);
        }
    }
}
