/*
 * Builds one hero banner page: a black container holding an image element that fills it, scaling
 * the image to cover the whole area and cropping what overflows. CreateView must be called before
 * ImageElement is used.
 */
using SyviRen.UI.Core.API.Component;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View.HomeCollectionViews
{
	public class HeroBannerItemView : UIElementAbsoluteContainer
	{
		//Components
		public IImageElement ImageElement { get; private set; }

		public void CreateView()
		{
			BackgroundColor = Colors.Black;

			ImageElement = new ImageElement
			{
				HeightMode = SizeMode.Fill,
				WidthMode = SizeMode.Fill,
				BackgroundColor = Colors.ImageLoadingColor,
				ContentMode = ContentMode.ScaleAspectFill
			};
			AddChild(ImageElement);
		}
	}
}
