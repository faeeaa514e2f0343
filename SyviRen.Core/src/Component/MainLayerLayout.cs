/*
 * Builds a header and a full-size view container, and later attaches both to a main layer window,
 * content first and header second.
 */
using SyviRen.Core.Constants;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.LayoutCreator;
using Cyrodor.UI.Core.API.UIElement.Container;
using SyviRen.Core.Values.ColorGetters;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component
{
    public class MainLayerLayout : IMainLayerLayout
    {
        public HeaderElement Header { get; }

        public IUIElementContainer ViewContainer { get; }

        public MainLayerLayout()
        {
            ILayerColors mainLayerColors = LayerColors.GetInstance();

            // Both header slots get the back arrow on iOS. On other platforms the second image is
            // null.
            Header = new SKHeader(Images.BackArrow, DeviceUtils.Platform == Platform.IOS ? Images.BackArrow : null)
            {
                BackgroundColor = mainLayerColors.HeaderBackground,
                WidthMode = SizeMode.MatchParent,
                Height = Dimensions.HEADER_HEIGHT
            };
            // Header content is created here, so the header is complete before AddToMainLayer
            // attaches it.
            Header.CreateView();

            ViewContainer = new UIElementAbsoluteContainer
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent
            };
        }

        public void AddToMainLayer(IUIForegroundWindow mainLayer)
        {
            // The container is added before the header, which makes the header the later child of
            // the layer.
            mainLayer.AddChild(ViewContainer);
            mainLayer.AddChild(Header);
        }
    }
}
