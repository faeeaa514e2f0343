/*
 * Keeps padding in dp and applies all four sides to the view at once, each rounded to pixels.
 * Setting one side also re-sends the stored values of the other three.
 */
using System;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Padding in dp, kept as given and set on the view in pixels.
    /// </summary>
    public class PaddingImp : DisposablePropertyImp<View>, IPaddingPropertyImp
    {
        private int left, top, right, bottom;

        public int Padding
        {
            set => SetPadding(value, value, value, value);
        }

        public int PaddingBottom
        {
            get => bottom;
            set => SetPadding(left, top, right, value);
        }

        public int PaddingLeft
        {
            get => left;
            set => SetPadding(value, top, right, bottom);
        }

        public int PaddingRight
        {
            get => right;
            set => SetPadding(left, top, value, bottom);
        }

        public int PaddingTop
        {
            get => top;
            set => SetPadding(left, value, right, bottom);
        }

        public void SetPadding(int leftPadding, int topPadding, int rightPadding, int bottomPadding)
        {
            left = leftPadding;
            top = topPadding;
            right = rightPadding;
            bottom = bottomPadding;
            // Padding needs no particular layout params, so every call reaches the view at once.
            NativeView.SetPadding(Px(left), Px(top), Px(right), Px(bottom));
        }

        /// <summary>
        /// For example, 5 dp with a factor of 1.5 is 7.5 px, which Math.Round's default rounding to
        /// even turns into 8.
        /// </summary>
        private static int Px(int dp) => (int) Math.Round(dp.ConvertDpToPixels());
    }
}
