using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Dialog
{
    /// <summary>
    /// Builds a full-screen dialog that wraps one caller-supplied element. Each Build call creates
    /// a new dialog, so one builder can produce several dialogs that share the same content
    /// element.
    /// </summary>
    public class CustomDialogBuilder : IDialogBuilder
    {
        public bool IsDismissible { get; private set; } = true;
        private IUIElement content;

        public IDialog Build()
        {
            CustomDialog dialog = new CustomDialog
            {
                IsDismissible = IsDismissible,
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.MatchParent
            };

            //Probably not the best way to handle this, but we want to force a dialog to have a click listener
            //so clicking on it doesn't also act as a click on the back controller.
            dialog.SetClickAction(() => { }, true);

            // Content is optional; with no content the dialog is an empty full-screen surface that
            // still swallows clicks.
            if (content != null)
            {
                dialog.AddChild(content);
            }
            return dialog;
        }

        public CustomDialogBuilder SetContent(IUIElement element)
        {
            content = element;
            return this;
        }

        public CustomDialogBuilder SetIsDismissible(bool isDismissible)
        {
            IsDismissible = isDismissible;
            return this;
        }
    }
}
