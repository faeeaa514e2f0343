/*
 * Creates a screen's header and a full-size content container, then places both into a main layer
 * window.
 */
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using SyviRen.UI.Core.Implementation;
using Cyrodor.UI.Core.API.LayoutCreator;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Component
{
    public class MainLayerLayout: IMainLayerLayout
    {
        public HeaderElement Header { get; }
        public IUIElementContainer ViewContainer { get; }

        public MainLayerLayout()
        {
            var colors = LayerColors.GetInstance();

            // The back arrow is passed as the first image on every platform. The second image is
            // also the back arrow on iOS and null everywhere else.
            Header = new SKHeader(Images.BackArrow, DeviceUtils.Platform == Platform.IOS ? Images.BackArrow : null)
            {
                BackgroundColor = colors.HeaderBackground,
                WidthMode = SizeMode.MATCH_PARENT,
                Height = Dimensions.HEADER_HEIGHT
            };

            // The header builds its child views right away, before AddToMainLayer is ever called.
            Header.CreateView();

            ViewContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MATCH_PARENT,
                HeightMode = SizeMode.MATCH_PARENT
            };
        }

        public void AddToMainLayer(IUIForegroundWindow mainLayer)
        {
            // Content is added before the header, so the header is the later child of the layer.
            mainLayer.AddChild(ViewContainer);
            mainLayer.AddChild(Header);
        }
    }
}
