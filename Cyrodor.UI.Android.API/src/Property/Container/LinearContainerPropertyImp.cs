/*
 * Maps a stack container's orientation and gravity onto its LinearLayout, and only stores the
 * distribution and the list of size constraints.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement.Container;
using global::Android.Views;
using global::Android.Widget;
using Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation;

namespace Cyrodor.UI.Android.API.Property.Container
{
    /// <summary>
    /// Orientation and gravity of a stack container, set on its native LinearLayout.
    /// </summary>
    public class LinearContainerPropertyImp : ContainerPropertyImp, ILinearContainerPropertyImp
    {
        /// <summary>
        /// Filled by AddSizeRelation and emptied only by Reset; exposed read-only through
        /// SizeConstraints.
        /// </summary>
        private readonly List<SizeConstraint> sizeConstraints = new List<SizeConstraint>();
        private Gravity gravity;

        private LinearLayout NativeLinearLayout => (LinearLayout) Element?.NativeElement;

        public Distribution Distribution { get; set; }

        public IReadOnlyList<SizeConstraint> SizeConstraints => sizeConstraints;

        public Gravity Gravity
        {
            get => gravity;
            set
            {
                // The stored value is what the getter returns, even for a value the switch does
                // not map.
                gravity = value;
                // The mapping uses the orientation at this moment; changing Orientation later does
                // not remap the native gravity. Example: End on a horizontal layout sets Right,
                // and switching to vertical afterwards keeps Right, not Bottom.
                var vertical = Orientation == Orientation.Vertical;
                switch (value)
                {
                    case Gravity.Start:
                        NativeLinearLayout.Gravity = vertical ? GravityFlags.Top : GravityFlags.Left;
                        break;
                    case Gravity.Center:
                        // Center applies along the stacking axis only: a vertical stack centres
                        // vertically.
                        NativeLinearLayout.Gravity = vertical ? GravityFlags.CenterVertical : GravityFlags.CenterHorizontal;
                        break;
                    case Gravity.End:
                        NativeLinearLayout.Gravity = vertical ? GravityFlags.Bottom : GravityFlags.Right;
                        break;
                }
            }
        }

        public Orientation Orientation
        {
            // Any native orientation other than Vertical reads as Horizontal.
            get => NativeLinearLayout.Orientation == global::Android.Widget.Orientation.Vertical ? Orientation.Vertical : Orientation.Horizontal;
            set => NativeLinearLayout.Orientation = value == Orientation.Vertical ? global::Android.Widget.Orientation.Vertical : global::Android.Widget.Orientation.Horizontal;
        }

        public void Reset()
        {
            sizeConstraints.Clear();
        }

        public void AddSizeRelation(SizeConstraint sizeConstraint)
        {
            sizeConstraints.Add(sizeConstraint);
        }
    }
}
