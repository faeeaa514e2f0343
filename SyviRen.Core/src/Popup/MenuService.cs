using System.Collections.Generic;
using System.Linq;
using Cyrodor.UI.Core.API.Component.ContextualMenu;

namespace SyviRen.Core.Popup
{
    /// <summary>
    /// Keeps the contextual menus that were shown, so the top one can be hidden (e.g. on back)
    /// and all can be reset when the navigation is rebuilt.
    /// </summary>
    public class MenuService : IMenuService
    {
        private readonly List<IContextualMenu> menus = new List<IContextualMenu>();

        public bool IsMenuShown => menus.Any(menu => !menu.IsHidden);

        public void AddMenu(IContextualMenu menu)
        {
            // A menu shown again moves to the top instead of being kept twice.
            menus.Remove(menu);
            menus.Add(menu);
        }

        /// <summary>
        /// Hides the menu shown last; false when no menu is shown.
        /// </summary>
        public bool HideMenu()
        {
            IContextualMenu shown = menus.LastOrDefault(menu => !menu.IsHidden);
            if (shown == null)
            {
                return false;
            }

            shown.HideMenu(true);
            return true;
        }

        public void RemoveMenu(IContextualMenu menu)
        {
            menus.Remove(menu);
        }

        public void Reset()
        {
            foreach (IContextualMenu menu in menus)
            {
                menu.Reset();
            }

            menus.Clear();
        }
    }
}
