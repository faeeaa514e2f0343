/*
 * Turns a cross-platform element's size mode, margins and gravity into
 * ConstraintLayout.LayoutParams on its native Android view. Width and height are handled
 * separately: each sets the margins for its axis, maps the size mode to a pixel size, wrap
 * content, match constraint (0) or a percent of the parent, then applies gravity as constraints to
 * the parent. The same params object is updated and assigned back to the view, so its new layout
 * takes effect. Views whose params are not ConstraintLayout params are left untouched.
 */
namespace Cyrodor.UI.Android.API.Property
{
    using System;
    using Utils;
    using global::Android.Views;
    using global::AndroidX.ConstraintLayout.Widget;
    using global::Cyrodor.UI.Core.API.Property.Interface;

    internal class ConstraintLayoutImp : LayoutImp
    {
        public override void ComputeHeight(int height, float heightPercent, SizeMode heightMode)
        {
            // Only views inside a ConstraintLayout carry these params; for any other parent the
            // call returns without changing anything.
            if (!(this.NativeView.LayoutParameters is ConstraintLayout.LayoutParams constraintLayoutParams))
            {
                return;
            }

            // Margins are set here in dp-to-pixel form, so vertical margins follow each height
            // update.
            constraintLayoutParams.TopMargin = (int) Math.Round(this.Element.MarginTop.ConvertDpToPixels());
            constraintLayoutParams.BottomMargin = (int) Math.Round(this.Element.MarginBottom.ConvertDpToPixels());

            switch (heightMode)
            {
                case SizeMode.MatchParent:
                    // Height 0 means match constraint in ConstraintLayout, so the view stretches
                    // between its vertical constraints.
                    constraintLayoutParams.Height = 0;
                    constraintLayoutParams.ConstrainedHeight = true;
                    break;
                case SizeMode.Wrap:
                    constraintLayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
                    constraintLayoutParams.ConstrainedHeight = false;
                    break;
                case SizeMode.Fix:
                    constraintLayoutParams.Height = (int) Math.Round(height.ConvertDpToPixels());
                    constraintLayoutParams.ConstrainedHeight = false;
                    break;
                case SizeMode.Percent:
                    // A fraction of 1 or more is treated as full height with MATCH_PARENT; smaller
                    // values use a percent of the constrained space, for example 0.5 gives half
                    // the parent height.
                    if (heightPercent >= 1)
                    {
                        // special case for full screen elements
                        constraintLayoutParams.MatchConstraintPercentHeight = 1;
                        constraintLayoutParams.Height = ViewGroup.LayoutParams.MatchParent;
                        constraintLayoutParams.ConstrainedHeight = false;
                    }
                    else
                    {
                        constraintLayoutParams.MatchConstraintPercentHeight = heightPercent;
                        constraintLayoutParams.Height = 0;
                        constraintLayoutParams.ConstrainedHeight = true;
                    }

                    break;
                case SizeMode.None:
                    // With no size mode the view fills the parent height.
                    constraintLayoutParams.MatchConstraintPercentHeight = 1;
                    constraintLayoutParams.Height = ViewGroup.LayoutParams.MatchParent;
                    constraintLayoutParams.ConstrainedHeight = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(heightMode), heightMode, null);
            }

            // Gravity is applied to the same params before they are set, so size and constraints
            // reach the view in one assignment.
            this.ComputeVerticalGravity(constraintLayoutParams, this.Element.VerticalLayoutGravity);

            // Reassigning the params is what makes the view pick up the changed size and
            // constraints.
            this.NativeView.LayoutParameters = constraintLayoutParams;
        }

        public override void ComputeHorizontalGravity(LayoutGravity horizontalLayoutGravity)
        {
            if (this.NativeView.LayoutParameters is ConstraintLayout.LayoutParams constraintLayoutParams)
            {
                this.ComputeHorizontalGravity(constraintLayoutParams, this.Element.HorizontalLayoutGravity);

                this.NativeView.LayoutParameters = constraintLayoutParams;
            }
        }

        /// <summary>
        /// Replaces the view's horizontal parent constraints according to gravity; None keeps
        /// whatever constraints are already there.
        /// </summary>
        protected void ComputeHorizontalGravity(ConstraintLayout.LayoutParams lp, LayoutGravity horizontalLayoutGravity)
        {
            if (horizontalLayoutGravity == LayoutGravity.None)
            {
                // default, do nothing
                return;
            }

            // All four horizontal anchors are cleared first so constraints from an earlier gravity
            // cannot combine with the new ones.
            lp.RightToRight = ConstraintLayout.LayoutParams.Unset;
            lp.RightToLeft = ConstraintLayout.LayoutParams.Unset;
            lp.LeftToLeft = ConstraintLayout.LayoutParams.Unset;
            lp.LeftToRight = ConstraintLayout.LayoutParams.Unset;

            switch (horizontalLayoutGravity)
            {
                case LayoutGravity.Center:
                    // Anchoring both sides to the parent centers the view horizontally; Start and
                    // End anchor only one side.
                    lp.RightToRight = ConstraintLayout.LayoutParams.ParentId;
                    lp.LeftToLeft = ConstraintLayout.LayoutParams.ParentId;
                    break;
                case LayoutGravity.Start:
                    lp.LeftToLeft = ConstraintLayout.LayoutParams.ParentId;
                    break;
                case LayoutGravity.End:
                    lp.RightToRight = ConstraintLayout.LayoutParams.ParentId;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(horizontalLayoutGravity), horizontalLayoutGravity, null);
            }
        }

        public override void ComputeVerticalGravity(LayoutGravity verticalLayoutGravity)
        {
            if (this.NativeView.LayoutParameters is ConstraintLayout.LayoutParams constraintLayoutParams)
            {
                this.ComputeVerticalGravity(constraintLayoutParams, this.Element.VerticalLayoutGravity);

                this.NativeView.LayoutParameters = constraintLayoutParams;
            }
        }

        /// <summary>
        /// Same rule as the horizontal form but for top and bottom: None keeps the existing
        /// constraints, others replace them.
        /// </summary>
        protected void ComputeVerticalGravity(ConstraintLayout.LayoutParams lp, LayoutGravity verticalLayoutGravity)
        {
            if (verticalLayoutGravity == LayoutGravity.None)
            {
                // default, do nothing
                return;
            }

            lp.TopToTop = ConstraintLayout.LayoutParams.Unset;
            lp.TopToBottom = ConstraintLayout.LayoutParams.Unset;
            lp.BottomToBottom = ConstraintLayout.LayoutParams.Unset;
            lp.BottomToTop = ConstraintLayout.LayoutParams.Unset;

            switch (verticalLayoutGravity)
            {
                case LayoutGravity.Center:
                    // Top and bottom both tied to the parent center the view vertically.
                    lp.TopToTop = ConstraintLayout.LayoutParams.ParentId;
                    lp.BottomToBottom = ConstraintLayout.LayoutParams.ParentId;
                    break;
                case LayoutGravity.Start:
                    lp.TopToTop = ConstraintLayout.LayoutParams.ParentId;
                    break;
                case LayoutGravity.End:
                    lp.BottomToBottom = ConstraintLayout.LayoutParams.ParentId;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(verticalLayoutGravity), verticalLayoutGravity, null);
            }
        }

        public override void ComputeWidth(int width, float widthPercent, SizeMode widthMode)
        {
            if (!(this.NativeView.LayoutParameters is ConstraintLayout.LayoutParams constraintLayoutParams))
            {
                return;
            }

            // MarginStart and MarginEnd are set from the left and right margins, so in
            // right-to-left layouts the left margin lands on the right side.
            constraintLayoutParams.MarginStart = (int) Math.Round(this.Element.MarginLeft.ConvertDpToPixels());
            constraintLayoutParams.MarginEnd = (int) Math.Round(this.Element.MarginRight.ConvertDpToPixels());

            switch (widthMode)
            {
                case SizeMode.MatchParent:
                    // Width 0 is match constraint, stretching the view between its horizontal
                    // constraints.
                    constraintLayoutParams.Width = 0;
                    constraintLayoutParams.ConstrainedWidth = true;
                    break;
                case SizeMode.Wrap:
                    constraintLayoutParams.Width = ViewGroup.LayoutParams.WrapContent;
                    constraintLayoutParams.ConstrainedWidth = false;
                    break;
                case SizeMode.Fix:
                    constraintLayoutParams.Width = (int) Math.Round(width.ConvertDpToPixels());
                    constraintLayoutParams.ConstrainedWidth = false;
                    break;
                case SizeMode.Percent:
                    // At 1 or more the view spans the full width with MATCH_PARENT; below that the
                    // percent is applied, so 0.25 gives a quarter of the parent width.
                    if (widthPercent >= 1)
                    {
                        // special case for full screen elements
                        constraintLayoutParams.MatchConstraintPercentWidth = 1;
                        constraintLayoutParams.Width = ViewGroup.LayoutParams.MatchParent;
                        constraintLayoutParams.ConstrainedWidth = false;
                    }
                    else
                    {
                        constraintLayoutParams.MatchConstraintPercentWidth = widthPercent;
                        constraintLayoutParams.Width = 0;
                        constraintLayoutParams.ConstrainedWidth = true;
                    }

                    break;
                case SizeMode.None:
                    constraintLayoutParams.MatchConstraintPercentWidth = 1;
                    constraintLayoutParams.Width = ViewGroup.LayoutParams.MatchParent;
                    constraintLayoutParams.ConstrainedWidth = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(widthMode), widthMode, null);
            }

            // Horizontal gravity is applied after sizing, so width and horizontal constraints
            // reach the view in one update.
            this.ComputeHorizontalGravity(constraintLayoutParams, this.Element.HorizontalLayoutGravity);

            this.NativeView.LayoutParameters = constraintLayoutParams;
        }
    }
}
