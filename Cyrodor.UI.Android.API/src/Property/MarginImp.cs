/*
 * Keeps margins in dp and writes all four sides, rounded to pixels, into the view's margin layout
 * params. Setting one side also re-sends the stored values of the other three.
 */
using System;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Views;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Margins in dp, kept as given and set on the view's margin layout params in pixels when it
    /// has them.
    /// </summary>
    public class MarginImp : DisposablePropertyImp<View>, IMarginPropertyImp
    {
        private int left, top, right, bottom;

        public int Margin
        {
            set => SetMargin(value, value, value, value);
        }

        public int MarginBottom
        {
            get => bottom;
            set => SetMargin(left, top, right, value);
        }

        public int MarginLeft
        {
            get => left;
            set => SetMargin(value, top, right, bottom);
        }

        public int MarginRight
        {
            get => right;
            set => SetMargin(left, top, value, bottom);
        }

        public int MarginTop
        {
            get => top;
            set => SetMargin(left, value, right, bottom);
        }

        public void SetMargin(int leftMargin, int topMargin, int rightMargin, int bottomMargin)
        {
            left = leftMargin;
            top = topMargin;
            right = rightMargin;
            bottom = bottomMargin;
            // A view whose params carry no margins only has the values stored; they are applied on
            // a later SetMargin call once such params exist. The params are assigned back so the
            // view picks up the change.
            if (NativeView.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams)
            {
                layoutParams.SetMargins(Px(left), Px(top), Px(right), Px(bottom));
                NativeView.LayoutParameters = layoutParams;
            }
        }

        /// <summary>
        /// For example, 8 dp with a factor of 2.75 is 22 px.
        /// </summary>
        private static int Px(int dp) => (int) Math.Round(dp.ConvertDpToPixels());
    }
}
