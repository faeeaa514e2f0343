/*
 * Maps the core ConstraintSide value to the ConstraintLayout.LayoutParams side constant of the
 * same name, for use as an anchor side when connecting constraints.
 */
using Cyrodor.UI.Core.API.UIElement.Container;
using AConstraintLayout = AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace Cyrodor.UI.Android.API.Extension
{
    public static class ConstraintSideExtension
    {
        public static int ToNative(this ConstraintSide constraintSide)
        {
            // A side not handled by the switch leaves this starting value of 0 as the result
            // rather than throwing.
            var returnValue = 0;

            switch (constraintSide)
            {
                case ConstraintSide.Bottom:
                    returnValue = AConstraintLayout.LayoutParams.Bottom;
                    break;
                case ConstraintSide.Right:
                    returnValue = AConstraintLayout.LayoutParams.Right;
                    break;
                case ConstraintSide.Left:
                    returnValue = AConstraintLayout.LayoutParams.Left;
                    break;
                case ConstraintSide.End:
                    returnValue = AConstraintLayout.LayoutParams.End;
                    break;
                case ConstraintSide.Start:
                    returnValue = AConstraintLayout.LayoutParams.Start;
                    break;
                case ConstraintSide.Top:
                    returnValue = AConstraintLayout.LayoutParams.Top;
                    break;
            }

            return returnValue;
        }
    }
}
