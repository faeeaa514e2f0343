using Cyrodor.UI.Property.Interface;
using Cyrodor.UI.Widget;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.HomeCollectionViews;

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

            ImageElement = new ImageElement()
            {
                HeightMode = SizeMode.MATCH_PARENT,
                WidthMode = SizeMode.MATCH_PARENT,
                BackgroundColor = Colors.ImageLoadingColor,
                ContentMode = ContentMode.CENTER_CROP,
            };

			AddChild(ImageElement);
        }
    }
}
