/*
 * Describes a splash view holder that exposes its layout as a ConstraintContainer and its main
 * logo as an image element.
 */
namespace SyviRen.Core.View.Login
{
    using Cyrodor.UI.Core.API.UIElement.Container;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.View;

    public interface ISplashBaseView : IViewHolder {
        ConstraintContainer Container { get; }
        IImageElement MainLogo { get; }
    }
}
