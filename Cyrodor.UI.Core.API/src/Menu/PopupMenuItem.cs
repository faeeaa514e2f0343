/*
 * Immutable popup menu entry holding display text, a numeric type, an optional id and the action
 * to run when the entry is chosen.
 */
using System;

namespace Cyrodor.UI.Core.API.Menu
{
    public class PopupMenuItem
    {
        public string Id { get; private set; }

        public int MenuItemType { get; private set; }

        public string Text { get; private set; }

        public PopupMenuItem(string aText, Action aExecActionDelegate, int menuItemType, string id = null)
        {
            Text = aText;
            executeAction = aExecActionDelegate;
            MenuItemType = menuItemType;
            Id = id;
        }

        public void ExecuteAction()
        {
            // Invoke has no null check, so an item built with a null action throws when executed.
            executeAction.Invoke();
        }

        private readonly Action executeAction;
    }
}
