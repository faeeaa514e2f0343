/*
 * Disposable view holder for splash screens that exposes its constraint container and main logo
 * image.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using System;

namespace SyviRen.UI.Core.API.View.Login
{
    public interface ISplashBaseView : IViewHolder, IDisposable
    {
        ConstraintContainer Container { get; }
        IImageElement MainLogo { get; }
    }
}
