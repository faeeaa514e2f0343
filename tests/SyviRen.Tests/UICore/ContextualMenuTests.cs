/*
 * Shows a contextual menu on a fresh absolute container and hides it at once, checking that both
 * the container and its first child, the fade layer, end up Gone.
 */
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement.Container;
using Xunit;

namespace SyviRen.Tests.UICore
{
    public class ContextualMenuTests
    {
        public ContextualMenuTests()
        {
            FakeProvider.Install();
        }

        [Fact]
        public void AnImmediateHideTakesTheFadeLayerOffTheCanvas()
        {
            var canvas = new UIElementAbsoluteContainer();
            var menu = new BoxContextualMenu((ILayerService) Fake.Create(typeof(ILayerService)),
                (IRotationService) Fake.Create(typeof(IRotationService)), (IUIThreadQueue) Fake.Create(typeof(IUIThreadQueue)));
            menu.MenuCanvas = canvas;

            menu.ShowMenu();
            // With false the hide is the immediate one, so the state is checked straight after
            // without running any queued work.
            menu.HideMenu(false);

            Assert.True(menu.IsHidden);
            Assert.Equal(Visibility.Gone, canvas.Visibility);
            Assert.Equal(Visibility.Gone, canvas.GetChild(0).Visibility);
        }
    }
}
