/*
 * Lays out a logs settings screen without a loader: a list on a white background sits above two
 * full-width buttons, reset-all and enable-all, which are stacked at the bottom. Both buttons and
 * the list are exposed as public properties.
 */
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.View
{
    public class LogsSettingsView : BaseView, ILogsSettingsView
    {
        public IButtonElement EnableAllButton { get; private set; }

        public IListElement ListView { get; private set; }

        public IButtonElement ResetAllButton { get; private set; }

        protected override void CreateUIElements()
        {
            View.BackgroundColor = Colors.WhiteColor;

            ListView = new ListElement
            {
                WidthMode = SizeMode.MATCH_PARENT
            };
            View.AddChild(ListView);

            ResetAllButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                WidthMode = SizeMode.MATCH_PARENT,
                Text = Strings.LogsSettingsResetAllButtonLabel,
                MarginLeft = 5,
                MarginRight = 5
            };
            View.AddChild(ResetAllButton);

            EnableAllButton = new ButtonElement(ButtonStyle.WhiteBackground)
            {
                WidthMode = SizeMode.MATCH_PARENT,
                Text = Strings.LogsSettingsEnableAllButtonLabel,
                MarginLeft = 5,
                MarginRight = 5
            };
            View.AddChild(EnableAllButton);

            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(View);

            // The list's top is pinned to the view's top and its bottom to the reset button, so
            // the list spans the space between the top of the view and the buttons.
            constraintSet.ConstrainHeight(ListView, -1);

            constraintSet.Connect(ListView, ConstraintSide.TOP, null, ConstraintSide.TOP);

            // The chain runs bottom-up: enable-all sits a small margin above the view's bottom,
            // reset-all sits a small margin above enable-all, and the list ends a button margin
            // above reset-all.
            constraintSet.Connect(ListView, ConstraintSide.BOTTOM, ResetAllButton, ConstraintSide.TOP,
                        MarginDimensions.BUTTON_MARGIN);

            constraintSet.Connect(ResetAllButton, ConstraintSide.BOTTOM, EnableAllButton, ConstraintSide.TOP,
                MarginDimensions.SMALL_MARGIN);

            constraintSet.Connect(EnableAllButton, ConstraintSide.BOTTOM, null, ConstraintSide.BOTTOM,
                MarginDimensions.SMALL_MARGIN);

            // Applied only after every element has been added and all connections have been set.
            constraintSet.ApplyTo(View);
        }
    }
}
