/*
 * Builds a row view for one tag override, made of a title text, an on/off toggle and an editable
 * text field, laid out in a constraint container. CreateView creates and styles the three children
 * and adds them. It then clones the container's constraints, connects the children and applies the
 * set back. SetModel fills the title and the field with the same string and hooks up the toggle
 * callback. CreateView must run before SetModel, because the three properties stay null until it
 * does.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Graphic;
using System;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.UI.Core.API.Component
{
    public class TagOverrideView : ConstraintContainer
    {
        /// <summary>
        /// One gap used in several places of the constraint set: the left offset of Title and of
        /// Toggle, the space between Toggle and EditText, and EditText's right offset.
        /// </summary>
        const int PADDING = 20;

        /// <summary>
        /// These three children are created only in CreateView, and SetModel dereferences them, so
        /// they are null until CreateView has run.
        /// </summary>
        public IEditTextElement EditText { get; set; }
        public ITextElement Title { get; set; }
        public IToggleElement Toggle { get; set; }

        public TagOverrideView()
        {
        }


        public void CreateView()
        {
            Title = new TextElement
            {
                PaddingTop = Values.MarginDimensions.MEDIUM_MARGIN,
                Font = Values.Fonts.LIGHT.WithSize(Values.FontDimensions.LARGE_FONT_SIZE),
                PaddingBottom = Values.PaddingDimensions.BOTTOM_PADDING,
                TextColor = Color.BLACK,
                TextAlignment = TextAlignment.LEFT,
                MarginLeft = SyviRen.UI.Core.API.Values.MarginDimensions.MEDIUM_MARGIN,
                MarginRight = SyviRen.UI.Core.API.Values.MarginDimensions.MEDIUM_MARGIN,
                WidthMode = SizeMode.WRAP_CONTENT,
            };
            AddChild(Title);

            Toggle = new ToggleElement
            {
                WidthMode = SizeMode.WRAP_CONTENT,
                HeightMode = SizeMode.WRAP_CONTENT,
                VerticalLayoutGravity = LayoutGravity.CENTER_HORIZONTAL,
                TrackColor = Values.Colors.OrangeColor,
                ThumbColor = Values.Colors.WhiteColor,
                TrackOffColor = Color.LIGHT_GRAY,
                TrackOffBorderColor = Color.LIGHT_GRAY,
            };
            AddChild(Toggle);

            EditText = new EditTextElement
            {
                Height = Values.Dimensions.EDIT_TEXT_HEIGHT,
                KeyboardType = KeyboardType.TEXT,
                KeyboardReturnType = KeyboardReturnType.DONE,
                BackgroundColor = Color.WHITE,
                TextColor = Values.Colors.GrayDarkPressedColor,
                HintColor = Color.FromRGB(210, 210, 210),
                Font = Values.Fonts.NORMAL.WithSize(Values.FontDimensions.XLARGE_FONT_SIZE),
                MaxCharacter = 400,
                TextAlignment = TextAlignment.LEFT,
                PaddingLeft = Values.PaddingDimensions.SIDE_PADDING,
                PaddingRight = Values.PaddingDimensions.SIDE_PADDING,
                PaddingTop = Values.PaddingDimensions.TOP_PADDING,
                PaddingBottom = Values.PaddingDimensions.BOTTOM_PADDING,
                MarginLeft = SyviRen.UI.Core.API.Values.MarginDimensions.MEDIUM_MARGIN,
                MarginRight = SyviRen.UI.Core.API.Values.MarginDimensions.MEDIUM_MARGIN,
            };
            AddChild(EditText);

            // The set is cloned from this container only after all three children are added, so it
            // can refer to them. Connect and ConstrainWidth below edit the set, and ApplyTo writes
            // it back at the end.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(this);
            constraintSet.Connect(Title, ConstraintSide.TOP, null, ConstraintSide.TOP, 0);
            constraintSet.Connect(Title, ConstraintSide.LEFT, null, ConstraintSide.LEFT, PADDING);
            constraintSet.ConstrainWidth(Title, -1);
            
            constraintSet.Connect(Toggle, ConstraintSide.LEFT, null, ConstraintSide.LEFT, PADDING);
            
            // EditText sits under Title. It spans from PADDING past Toggle's right edge to the
            // right side with a PADDING offset, so Toggle and EditText form one row below the
            // title.
            constraintSet.Connect(EditText, ConstraintSide.TOP, Title, ConstraintSide.BOTTOM, 0);
            constraintSet.Connect(EditText, ConstraintSide.LEFT, Toggle, ConstraintSide.RIGHT, PADDING);
            constraintSet.Connect(EditText, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, PADDING);
            constraintSet.ConstrainWidth(EditText, -1);
            // Toggle has only a left constraint of its own; its vertical position comes from being
            // centred on EditText.
            constraintSet.CenterVertically(Toggle, EditText);

            constraintSet.ApplyTo(this);
        }

        /// <summary>
        /// Puts the same string in the title and in the editable text, enables the toggle and adds
        /// onToggleChange to its OnChange event. Because this uses +=, each further call adds
        /// another handler, so one toggle change then calls every action passed in so far.
        /// </summary>
        public void SetModel(string whateverModel, Action<bool> onToggleChange)
        {
            Title.Text = whateverModel;
            Toggle.Enabled = true;
            Toggle.OnChange += onToggleChange;
            EditText.Text = whateverModel;
        }
    }
}
