/*
 * Animates a Color property by interpolating packed ARGB integers with Android's ArgbEvaluator.
 * Each frame is converted back to the UI core Color type before it is passed to the property
 * setter.
 */
using System;
using Android.Animation;
using Java.Lang;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.Animator
{
    public class ColorPropertyAnimator : BasePropertyAnimator<Color>
    {
        private Action<ValueAnimator> valueUpdater;

        public ColorPropertyAnimator()
        {
            valueUpdater = valueAnimator =>
            {
                int value = (int)valueAnimator.AnimatedValue;
                // FromArgb unpacks the int into its A, R, G and B bytes. For example, 0xFF336699
                // gives A 255, R 0x33, G 0x66 and B 0x99, which FromRGBA then takes in R, G, B, A
                // order.
                var systemColor = System.Drawing.Color.FromArgb(value);
                PropertyAnimation.PropertySetter(Color.FromRGBA(systemColor.R, systemColor.G, systemColor.B, systemColor.A));
            };
        }

        protected override Action<ValueAnimator> ValueUpdater
        {
            get
            {
                return valueUpdater;
            }

            set
            {
                valueUpdater = value;
            }
        }

        protected override ValueAnimator CreateValueAnimator()
        {
            // Create an animator based on ArgbEvaluator type which implements correct color interpolator
            ValueAnimator result = ValueAnimator.OfObject(new ArgbEvaluator(),
                PropertyAnimation.PropertyGetter().ToNative().ToArgb(), PropertyAnimation.ToValue.ToNative().ToArgb());
            return result;
        }
    }
}
