/*
 * Animates an int property from the value its getter returns when the animator is created to
 * PropertyAnimation.ToValue. Each interpolated frame is written through the property setter.
 */
using System;
using Android.Animation;

namespace Cyrodor.UI.Android.API.Animator
{
    public class IntPropertyAnimator : BasePropertyAnimator<Int32>
    {
        private Action<ValueAnimator> valueUpdater;

        public IntPropertyAnimator()
        {
            valueUpdater = valueAnimator =>
            {
                // Unboxing to int matches SetIntValues in CreateValueAnimator; unboxing to any
                // other type would throw.
                int value = (int)valueAnimator.AnimatedValue;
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
            result.SetIntValues(PropertyAnimation.PropertyGetter(), PropertyAnimation.ToValue);
            return result;
        }
    }
}
