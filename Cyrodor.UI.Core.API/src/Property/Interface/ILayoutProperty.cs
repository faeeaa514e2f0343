/*
 * Applies layout inputs to an element. ComputeWidth and ComputeHeight take the value, percent and
 * mode triple that ILayoutParams holds, gravity is computed for each axis, and the element can be
 * removed from its parent.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface ILayoutProperty : IDisposable
    {
        bool UseAbsolutePositioning { get; set; }

        void ComputeHeight(int height, float heightPercent, SizeMode heightMode);
        void ComputeHorizontalGravity(LayoutGravity horizontalLayoutGravity);
        void ComputeVerticalGravity(LayoutGravity verticalLayoutGravity);
        void ComputeWidth(int width, float widthPercent, SizeMode widthMode);

        void RemoveFromParent();
    }
}
