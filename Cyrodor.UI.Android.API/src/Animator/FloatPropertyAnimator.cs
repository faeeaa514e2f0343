/*
 * Animates a float property from the value its getter returns when the animator is created to
 * PropertyAnimation.ToValue. Each interpolated frame is written through the property setter.
 */
using System;
using Android.Animation;

namespace Cyrodor.UI.Android.API.Animator
{
    public class FloatPropertyAnimator : BasePropertyAnimator<float>
    {
        private Action<ValueAnimator> valueUpdater;

        public FloatPropertyAnimator()
        {
            valueUpdater = valueAnimator =>
            {
                // AnimatedValue holds a boxed float here because CreateValueAnimator builds the
                // animator with SetFloatValues.
                float value = (float)valueAnimator.AnimatedValue;
                PropertyAnimation.PropertySetter(value);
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
            ValueAnimator result = new ValueAnimator();
            result.SetFloatValues(PropertyAnimation.PropertyGetter(), PropertyAnimation.ToValue);
            return result;
        }
    }
}
