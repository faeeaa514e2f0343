/*
 * Lays out a white settings screen with a list above two full-width buttons, Reset All and Enable
 * All, and exposes all three for a controller to fill and wire. Unlike the loading views, it
 * builds everything directly in CreateUIElements and creates no loader.
 */
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Controller;
using SyviRen.Core.Values;
using SyviRen.Core.Resources;


namespace SyviRen.Core.View
{
	public class LogsSettingsView : BaseView, ILogsSettingsView
	{
		public IButtonElement EnableAllButton { get; private set; }

		public IListElement ListView { get; private set; }

		public IButtonElement ResetAllButton { get; private set; }

		protected override void CreateUIElements()
		{
			this.View.BackgroundColor = Colors.WhiteColor;

			ListView = new ListElement{ WidthMode = SizeMode.MatchParent};
			this.View.AddChild(ListView);

			ResetAllButton = new ButtonElement(ButtonStyle.WhiteBackground) 
			{
				WidthMode = SizeMode.MatchParent,
				Text = Strings.LogsSettingsResetAllButtonLabel,
				MarginLeft = 5,
				MarginRight = 5
			};
			this.View.AddChild(ResetAllButton);

			EnableAllButton = new ButtonElement(ButtonStyle.WhiteBackground)
			{
				WidthMode = SizeMode.MatchParent,
				Text = Strings.LogsSettingsEnableAllButtonLabel,
				MarginLeft = 5,
				MarginRight = 5
			};
			this.View.AddChild(EnableAllButton);


			// Stacks from the bottom up. Enable All sits SMALL_MARGIN above the view's bottom,
			// Reset All sits SMALL_MARGIN above Enable All, and the list runs from the view's top
			// to BUTTON_MARGIN above Reset All, so it takes whatever height the buttons leave.
			var constraintSet = new SCConstraintSet ();
			constraintSet.Clone(this.View);
			// the ListElement height is set by its top and bottom constraints
			constraintSet.ConstrainHeight(ListView, -1);
			//ListView constraints
			constraintSet.Connect(ListView, ConstraintSide.Top, null, ConstraintSide.Top, 0);
			constraintSet.Connect(ListView, ConstraintSide.Bottom, ResetAllButton, ConstraintSide.Top, MarginDimensions.BUTTON_MARGIN);

			//ResetAllButton constraints
			constraintSet.Connect(ResetAllButton, ConstraintSide.Bottom, EnableAllButton, ConstraintSide.Top, MarginDimensions.SMALL_MARGIN);

			// EnableAllButton constraints
			constraintSet.Connect(EnableAllButton, ConstraintSide.Bottom, null, ConstraintSide.Bottom, MarginDimensions.SMALL_MARGIN);

			constraintSet.ApplyTo (this.View);
		}
	}
}
