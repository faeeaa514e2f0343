using Cyrodor.UI.Core.API.Dialog;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Services every screen controller takes, bundled in one constructor parameter.
    /// </summary>
    public class ControllerConstructorParams
    {
        public ControllerConstructorParams(IDialogPresenter dialogPresenter)
        {
            DialogPresenter = dialogPresenter;
        }

        public IDialogPresenter DialogPresenter { get; }
    }
}
