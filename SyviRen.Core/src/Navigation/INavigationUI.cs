/*
 * Declares a navigation UI with a create and destroy lifecycle and its navigation controller.
 */
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    public interface INavigationUI
    {
        ICyrodorNavigationController NavigationController { get; }
        void Create();
        void Destroy();
    }
}
