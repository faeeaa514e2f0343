/*
 * Wraps one AndroidX ConstraintSet and turns element-level layout requests into calls on it. Sizes
 * and margins arrive in dp and pass through AndroidUtils.ConvertDpToPixels before they reach the
 * set. A target whose id matches the element's native parent becomes id 0 in the set. The intended
 * order is Clone from a container, then any constraint calls, then ApplyTo once, because ApplyTo
 * disposes the set and nulls the field. CreateChain and Connect also write margins and layout
 * gravity on the elements themselves, besides editing the set.
 */
using System;

using AndroidX.ConstraintLayout.Widget;

using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

using View = Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>Constraint set implementation</summary>
    public class ConstraintSetImp : IConstraintSet
    {
        /// <summary>
        /// Holds every constraint edit until ApplyTo; it becomes null after ApplyTo, so no method
        /// on this instance can be used again after that call.
        /// </summary>
        private ConstraintSet constraintSet = new ConstraintSet();

        /// <summary>
        /// Pushes the pending constraints onto the container's native ConstraintLayout, then frees
        /// the native set, so this method can run only once per instance.
        /// </summary>
        public void ApplyTo(ConstraintContainer constraintContainer)
        {
            constraintSet.ApplyTo(((ConstraintLayout)constraintContainer.NativeElement));

            constraintSet.Dispose();
            constraintSet = null;
        }

        /// <summary>
        /// Centers the element across the horizontal span of toElement, or of id 0 when toElement
        /// is the element's own native parent or null.
        /// </summary>
        public void CenterHorizontally(IUIElement element, IUIElement toElement)
        {
            var parent = (View)((View)element.NativeElement).Parent;
            // The parent test compares view ids: with toElement as the direct parent, id becomes
            // 0; otherwise it is toElement's id, or 0 when toElement is null.
            int id = parent?.Id == toElement?.GetID() ? 0 : toElement?.GetID() ?? 0;

            // Raw anchors 1 and 2 are cleared only for a sibling target; Start and End are cleared
            // in every case.
            if (id != 0)
            {
                constraintSet.Clear(element.GetID(), 1);
                constraintSet.Clear(element.GetID(), 2);
            }
            constraintSet.Clear(element.GetID(), ConstraintSet.Start);
            constraintSet.Clear(element.GetID(), ConstraintSet.End);

            constraintSet.CenterHorizontally(element.GetID(), id, ConstraintSet.Left, 0, id, ConstraintSet.Right, 0, 0.5f);
        }

        /// <summary>
        /// Vertical counterpart of CenterHorizontally; it resolves the target id the same way but
        /// does not clear Start or End.
        /// </summary>
        public void CenterVertically(IUIElement element, IUIElement toElement)
        {
            var parent = (View)((View)element.NativeElement).Parent;
            int id = parent?.Id == toElement?.GetID() ? 0 : toElement?.GetID() ?? 0;

            if (id != 0)
            {
                constraintSet.Clear(element.GetID(), 3);
                constraintSet.Clear(element.GetID(), 4);
            }

            constraintSet.CenterVertically(element.GetID(), id, ConstraintSet.Top, 0, id, ConstraintSet.Bottom, 0, 0.5f);
        }

        /// <summary>
        /// Drops all six side anchors and resets the four size limits to -1, the same value the
        /// ConstrainMax and ConstrainMin methods write for negative input.
        /// </summary>
        public void Clear(IUIElement element)
        {
            constraintSet.Clear(element.GetID(), ConstraintSet.Left);
            constraintSet.Clear(element.GetID(), ConstraintSet.Right);
            constraintSet.Clear(element.GetID(), ConstraintSet.Top);
            constraintSet.Clear(element.GetID(), ConstraintSet.Bottom);
            constraintSet.Clear(element.GetID(), ConstraintSet.Start);
            constraintSet.Clear(element.GetID(), ConstraintSet.End);

            constraintSet.ConstrainMaxHeight(element.GetID(), -1);
            constraintSet.ConstrainMinHeight(element.GetID(), -1);
            constraintSet.ConstrainMaxWidth(element.GetID(), -1);
            constraintSet.ConstrainMinWidth(element.GetID(), -1);
        }

        /// <summary>
        /// Clears one side after mapping the shared ConstraintSide value to its native anchor
        /// through ToNative.
        /// </summary>
        public void Clear(IUIElement element, ConstraintSide side)
        {
            constraintSet.Clear(element.GetID(), side.ToNative());
        }

        /// <summary>
        /// Copies the container's current constraints into the set so that later edits start from
        /// the live layout rather than from an empty set.
        /// </summary>
        public void Clone(ConstraintContainer constraintContainer)
        {
            constraintSet.Clone((ConstraintLayout)constraintContainer.NativeElement);
        }

        /// <summary>
        /// Links one side of startElement to one side of endElement with a dp margin; endElement
        /// resolves to id 0 when it is startElement's native parent.
        /// </summary>
        public void Connect(IUIElement startElement, ConstraintSide startSide, INativeProperty endElement, ConstraintSide endSide, int margin = 0)
        {
            var parent = (View)((View)startElement.NativeElement).Parent;
            int id = parent?.Id == endElement?.GetID() ? 0 : endElement?.GetID() ?? 0;

            // The margin is also stored on the element in dp; Start shares MarginLeft with Left,
            // and End shares MarginRight with Right.
            switch (startSide) {  
                case ConstraintSide.Left:
                case ConstraintSide.Start:
                    startElement.MarginLeft = margin;
                    break;
                case ConstraintSide.Right:
                case ConstraintSide.End:
                    startElement.MarginRight = margin;
                    break;
                case ConstraintSide.Top:
                    startElement.MarginTop = margin;
                    break;
                case ConstraintSide.Bottom:
                    startElement.MarginBottom = margin;
                    break;
            }
            // Runs before the connect so any anchors it clears are gone before the new connection
            // is added, and the new connection itself is kept.
            ClearLayoutGravity(startElement, startSide);

            // Only this copy of the margin is in pixels, rounded; the element properties set above
            // keep the raw dp value.
            constraintSet.Connect(startElement.GetID(), startSide.ToNative(), id, endSide.ToNative(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(margin)));
        }

        /// <summary>
        /// Maps the height argument: -2 passes through unchanged, -1 becomes 0, and any other value
        /// is taken as dp, converted and rounded to whole pixels.
        /// </summary>
        public void ConstrainHeight(IUIElement element, int height)
        {
            switch (height)
            {
                case -2:
                    constraintSet.ConstrainHeight(element.GetID(), -2);
                    break;
                case -1:
                    constraintSet.ConstrainHeight(element.GetID(), 0);
                    break;
                default:
                    constraintSet.ConstrainHeight(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(height)));
                    break;
            }
        }

        /// <summary>
        /// A negative height always writes -1; zero or more is converted from dp, so 0 stays a real
        /// limit of 0 pixels.
        /// </summary>
        public void ConstrainMaxHeight(IUIElement element, int height)
        {
            if (height >= 0)
            {
                constraintSet.ConstrainMaxHeight(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(height)));
            }
            else {
                constraintSet.ConstrainMaxHeight(element.GetID(), -1);
            }
        }

        public void ConstrainMaxWidth(IUIElement element, int width)
        {
            if (width >= 0)
            {
                constraintSet.ConstrainMaxWidth(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(width)));
            } else {
                constraintSet.ConstrainMaxWidth(element.GetID(), -1);
            }
        }

        public void ConstrainMinHeight(IUIElement element, int height)
        {
            if (height >= 0)
            {
                constraintSet.ConstrainMinHeight(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(height)));
            } else {
                constraintSet.ConstrainMinHeight(element.GetID(), -1);
            }
        }

        public void ConstrainMinWidth(IUIElement element, int width)
        {
            if (width >= 0)
            {
                constraintSet.ConstrainMinWidth(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(width)));
            } else {
                constraintSet.ConstrainMinWidth(element.GetID(), -1);
            }
        }

        /// <summary>
        /// The height is set to 0 first, the same value ConstrainHeight writes for -1, and then the
        /// percent is stored as given without any range check.
        /// </summary>
        public void ConstrainPercentHeight(IUIElement element, float percent)
        {
            var id = element.GetID();
            constraintSet.ConstrainHeight(id, 0);
            constraintSet.ConstrainPercentHeight(id, percent);
        }

        public void ConstrainPercentWidth(IUIElement element, float percent)
        {
            var id = element.GetID();
            constraintSet.ConstrainWidth(id, 0);
            constraintSet.ConstrainPercentWidth(id, percent);
        }

        /// <summary>
        /// Same mapping as ConstrainHeight: -2 passes through, -1 becomes 0, and any other value is
        /// converted from dp.
        /// </summary>
        public void ConstrainWidth(IUIElement element, int width)
        {
            switch (width)
            {
                case -2:
                    constraintSet.ConstrainWidth(element.GetID(), -2);
                    break;
                case -1:
                    constraintSet.ConstrainWidth(element.GetID(), 0);
                    break;
                default:
                    constraintSet.ConstrainWidth(element.GetID(), (int)Math.Round(AndroidUtils.ConvertDpToPixels(width)));
                    break;
            }
        }

        /// <summary>
        /// Builds a horizontal or vertical chain of chainedElements between the chain container's
        /// own two sides, with spacing, cross-axis alignment and optional weights.
        /// </summary>
        public void CreateChain(IChainElement chainElement, IUIElement[] chainedElements, IUIElement fillElement)
        {
            int[] ids = new int[chainedElements.Length];
            // Weights stay null unless the spread is FillEqually or Fill; for Fill only
            // fillElement gets weight 1 and the rest stay 0.
            float[] weights = null;
            if (chainElement.ChainSpread == ChainSpread.FillEqually || chainElement.ChainSpread == ChainSpread.Fill)
            {
                weights = new float[chainedElements.Length];
            }

            // Gravity is expressed as a bias on the first element only; an empty array makes
            // chainedElements[0] throw here.
            if (chainElement.ChainSpread == ChainSpread.Spread && chainElement.Gravity != Gravity.Center)
            {
                AdjustForGravity(chainElement.Gravity, chainElement.Orientation, chainedElements[0]);
            }

            int index = 0;
            foreach (var element in chainedElements)
            {
                int id = element.GetID();
                // Each element is placed on the cross axis and given half-spacing margins before
                // its id is recorded in order.
                AdjustForAlignment(chainElement, element);
                AdjustForSpacing(chainElement, element, index == 0, index == chainedElements.Length - 1);
                ids[index] = id;
                switch (chainElement.ChainSpread)
                {
                    case ChainSpread.FillEqually:
                        // FillEqually sets every element's main-axis size to 0 and weight 1, so
                        // three elements split the length 1:1:1.
                        if (chainElement.Orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal)
                        {
                            constraintSet.ConstrainWidth(id, 0);
                        }
                        else
                        {
                            constraintSet.ConstrainHeight(id, 0);
                        }
                        weights[index] = 1.0f;
                        break;
                    case ChainSpread.Fill:
                        // Compared by reference; when fillElement is not in the array, no element
                        // gets weight 1.
                        if (element == fillElement)
                        {
                            if (chainElement.Orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal)
                            {
                                constraintSet.ConstrainWidth(id, 0);
                            }
                            else
                            {
                                constraintSet.ConstrainHeight(id, 0);
                            }
                            weights[index] = 1.0f;
                        }
                        break;
                }
                index++;
            }

            if (chainElement.Orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal)
            {
                // The chain container's own Left and Right are the ends, so its id must be valid
                // in the same set as the chained ids.
                constraintSet.CreateHorizontalChain(chainElement.GetID(), ConstraintSet.Left, chainElement.GetID(), ConstraintSet.Right, ids, weights, chainElement.ChainSpread.ToNative());
            }
            else
            {
                constraintSet.CreateVerticalChain(chainElement.GetID(), ConstraintSet.Top, chainElement.GetID(), ConstraintSet.Bottom, ids, weights, chainElement.ChainSpread.ToNative());
            }
        }

        /// <summary>
        /// Sizes the element by ratio, setting the constrained axis to 0 and building a string such
        /// as "W,16:9" for Horizontal with 16 and 9.
        /// </summary>
        public void SetDimensionRatio(IUIElement element, Axis constrainedAxis, int widthValue, int heightValue)
        {
            if (constrainedAxis == Axis.Horizontal)
            {
                constraintSet.ConstrainWidth(element.GetID(), 0);
            }
            else
            {
                constraintSet.ConstrainHeight(element.GetID(), 0);
            }
            string value = (constrainedAxis == Axis.Horizontal ? "W" : "H") + ","
            + widthValue.ToString() + ":" + heightValue.ToString();
            constraintSet.SetDimensionRatio(element.GetID(), value);
        }

        /// <summary>
        /// Places a chain member across the chain's axis; Start gives bias 0, Center 0.5, and any
        /// other value 1.
        /// </summary>
        private void AdjustForAlignment(IChainElement chain, IUIElement element)
        {
            bool isHorizontal = chain.Orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal;
            float bias = chain.Alignement == Gravity.Start ? 0f : (chain.Alignement == Gravity.Center ? 0.5f : 1f);

            if (isHorizontal)
            {
                constraintSet.Clear(element.GetID(), ConstraintSet.Top);
                constraintSet.Clear(element.GetID(), ConstraintSet.Bottom);
                // Top and Bottom are cleared first so the biased centering replaces any earlier
                // vertical anchors.
                constraintSet.CenterVertically(element.GetID(), chain.GetID(), ConstraintSet.Top, 0, chain.GetID(), ConstraintSet.Bottom, 0, bias);
            }
            else
            {
                constraintSet.Clear(element.GetID(), ConstraintSet.Left);
                constraintSet.Clear(element.GetID(), ConstraintSet.Right);
                constraintSet.Clear(element.GetID(), ConstraintSet.Start);
                constraintSet.Clear(element.GetID(), ConstraintSet.End);
                constraintSet.CenterHorizontally(element.GetID(), chain.GetID(), ConstraintSet.Left, 0, chain.GetID(), ConstraintSet.Right, 0, bias);
            }
        }

        /// <summary>
        /// Start gives bias 0 and any other gravity 1; CreateChain never calls it with Center.
        /// </summary>
        private void AdjustForGravity(Gravity gravity, Orientation orientation, IUIElement chainLeadElement)
        {
            float bias = gravity == Gravity.Start ? 0.0f : 1.0f;

            if (orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal)
            {
                constraintSet.SetHorizontalBias(chainLeadElement.GetID(), bias);
            }
            else
            {
                constraintSet.SetVerticalBias(chainLeadElement.GetID(), bias);
            }
        }

        /// <summary>
        /// Splits chain.Spacing between neighbours: the leading margin rounds up and the trailing
        /// one rounds down, so spacing 5 gives 3 and 2, which sum to 5.
        /// </summary>
        private void AdjustForSpacing(IChainElement chain, IUIElement element, bool isFirst, bool isLast) {
            bool isHorizontal = chain.Orientation == Cyrodor.UI.Core.API.Property.Interface.Orientation.Horizontal;

            float spacing = chain.Spacing / 2.0f;
            if (isHorizontal)
            {
                // The first element gets no leading margin and the last gets no trailing one, so
                // the chain ends sit flush against the container.
                if (!isFirst)
                {
                    element.MarginLeft = (int)Math.Ceiling(spacing);
                }
                if (!isLast)
                {
                    element.MarginRight = (int)Math.Floor(spacing);
                }
            }
            else
            {
                if (!isFirst)
                {
                    element.MarginTop = (int)Math.Ceiling(spacing);
                }
                if (!isLast)
                {
                    element.MarginBottom = (int)Math.Floor(spacing);
                }
            }

        }

        /// <summary>
        /// When the element still carries a layout gravity on the touched axis, that gravity is
        /// reset to None and every anchor on that axis is removed from the set.
        /// </summary>
        private void ClearLayoutGravity(IUIElement element, ConstraintSide side) {
            switch(side) {
                case ConstraintSide.Left:
                case ConstraintSide.Right:
                case ConstraintSide.Start:
                case ConstraintSide.End:
                    {
                        // A horizontal side clears Left, Right, Start and End together, so an
                        // older gravity anchor cannot remain beside the new connection.
                        if (element.HorizontalLayoutGravity != LayoutGravity.None)
                        {
                            element.HorizontalLayoutGravity = LayoutGravity.None;
                            constraintSet.Clear(element.GetID(), ConstraintSet.Left);
                            constraintSet.Clear(element.GetID(), ConstraintSet.Right);
                            constraintSet.Clear(element.GetID(), ConstraintSet.Start);
                            constraintSet.Clear(element.GetID(), ConstraintSet.End);
                        }
                        break;
                    }
                case ConstraintSide.Top:
                case ConstraintSide.Bottom:
                    {
                        if (element.VerticalLayoutGravity != LayoutGravity.None)
                        {
                            element.VerticalLayoutGravity = LayoutGravity.None;
                            constraintSet.Clear(element.GetID(), ConstraintSet.Bottom);
                            constraintSet.Clear(element.GetID(), ConstraintSet.Top);
                        }
                        break;
                    }
            }
        }
    }
}
