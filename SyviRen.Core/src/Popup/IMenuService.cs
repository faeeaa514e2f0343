using Cyrodor.UI.Core.API.Component.ContextualMenu;

namespace SyviRen.Core.Popup
{
    /// <summary>
    /// Handles uses creation of different contextual menu in the App 
    /// and presentation to the UI display.
    /// </summary>
    public interface IMenuService
    {
        /// <summary>
        /// Checks if the contextual menu is shown.
        /// </summary>
        bool IsMenuShown { get; }
        
        /// <summary>
        /// Add a menu to be shown to the user.
        /// </summary>
        /// <param name="menu">The contextual menu to be shown.</param>
        void AddMenu(IContextualMenu menu);

        /// <summary>
        /// Dismiss a contextual menu.
        /// </summary>
        bool HideMenu();
        
        /// <summary>
        /// Dismiss a certain contextual menu that has already been added.
        /// </summary>
        /// <param name="menu">The contextual menu to be dismissed.</param>
        void RemoveMenu(IContextualMenu menu);
        
        /// <summary>
        /// Reset the contextual menu manager.
        /// </summary>
        void Reset();
    }
}
