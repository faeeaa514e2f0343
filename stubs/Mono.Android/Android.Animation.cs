// Stand-in for the Android platform (Android.Animation, Android.Views.Animations, Android.Transitions):
// there is no Android SDK here and nothing is drawn, so an animation jumps to its end when started: the
// listeners hear start, one update at the end value, and end, in that order.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;

namespace Android.Animation
{
    public interface ITimeInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }

    public interface ITypeEvaluator : IJavaObject
    {
        Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue);
    }

    public class ArgbEvaluator : Java.Lang.Object, ITypeEvaluator
    {
        public Java.Lang.Object Evaluate(float fraction, Java.Lang.Object startValue, Java.Lang.Object endValue)
        {
            // Each 8-bit channel is mixed straight on its stored value and rounded to even: for
            // red from 0 to 255 at fraction 0.5 this gives 127.5, which rounds to 128. From API 26
            // on, Android's ArgbEvaluator mixes the color channels in linear light, so its
            // midpoints differ from these.
            int s = (Java.Lang.Integer)startValue, e = (Java.Lang.Integer)endValue;
            int Mix(int shift) => (int)Math.Round(((s >> shift) & 255) + fraction * (((e >> shift) & 255) - ((s >> shift) & 255))) & 255;
            return new Java.Lang.Integer((Mix(24) << 24) | (Mix(16) << 16) | (Mix(8) << 8) | Mix(0));
        }
    }

    public abstract class Animator : Java.Lang.Object
    {
        readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

        public IList<IAnimatorListener> Listeners => listeners.ToArray();
        public long StartDelay { get; set; }
        public virtual long Duration { get; protected set; } = 300;
        public bool IsStarted { get; private set; }
        public bool IsRunning => IsStarted;
        public ITimeInterpolator Interpolator { get; private set; }

        public virtual Animator SetDuration(long duration) { Duration = duration; return this; }
        public void SetInterpolator(ITimeInterpolator value) => Interpolator = value;
        public void AddListener(IAnimatorListener listener) => listeners.Add(listener);
        public void RemoveListener(IAnimatorListener listener) => listeners.Remove(listener);
        public void RemoveAllListeners() => listeners.Clear();

        /// <summary>
        /// Start runs the whole animation before it returns and ignores StartDelay, Duration and
        /// Interpolator: the start listeners run, then OnRun sets the end value, then the end
        /// listeners run. IsStarted and IsRunning are true only while the start listeners and OnRun
        /// run. Android instead starts the animation on the looper and runs it over its duration.
        /// </summary>
        public virtual void Start()
        {
            IsStarted = true;
            foreach (var l in listeners.ToArray()) l.OnAnimationStart(this);
            OnRun();
            IsStarted = false;
            foreach (var l in listeners.ToArray()) l.OnAnimationEnd(this);
        }

        protected virtual void OnRun() { }

        public virtual void Cancel()
        {
            if (!IsStarted) return;
            IsStarted = false;
            foreach (var l in listeners.ToArray()) l.OnAnimationCancel(this);
            foreach (var l in listeners.ToArray()) l.OnAnimationEnd(this);
        }

        /// <summary>
        /// End does nothing here. In Android, End takes a running animation to its end value and
        /// calls the end listeners, which Start has already done in this stub.
        /// </summary>
        public virtual void End() { }

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }

    public class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationCancel(Animator animation) { }
        public virtual void OnAnimationEnd(Animator animation) { }
        public virtual void OnAnimationRepeat(Animator animation) { }
        public virtual void OnAnimationStart(Animator animation) { }
    }

    public class ValueAnimator : Animator
    {
        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();
        object[] values = new object[0];
        ITypeEvaluator evaluator;

        public ValueAnimator() { }

        public Java.Lang.Object AnimatedValue { get; private set; }
        public float AnimatedFraction { get; private set; }

        public static ValueAnimator OfInt(params int[] values) { var a = new ValueAnimator(); a.SetIntValues(values); return a; }
        public static ValueAnimator OfFloat(params float[] values) { var a = new ValueAnimator(); a.SetFloatValues(values); return a; }

        public static ValueAnimator OfObject(ITypeEvaluator evaluator, params Java.Lang.Object[] values)
        {
            var a = new ValueAnimator { evaluator = evaluator };
            a.values = values;
            return a;
        }

        public void SetIntValues(params int[] v) { values = Array.ConvertAll(v, i => (object)i); }
        public void SetFloatValues(params float[] v) { values = Array.ConvertAll(v, f => (object)f); }
        public void SetEvaluator(ITypeEvaluator value) => evaluator = value;
        public override Animator SetDuration(long duration) { Duration = duration; return this; }

        public void AddUpdateListener(IAnimatorUpdateListener listener) => updateListeners.Add(listener);
        public void RemoveAllUpdateListeners() => updateListeners.Clear();

        protected override void OnRun()
        {
            if (values.Length == 0) return;
            AnimatedFraction = 1f;
            var last = values[values.Length - 1];
            if (last is int i) AnimatedValue = new Java.Lang.Integer(i);
            else if (last is float f) AnimatedValue = new Java.Lang.Float(f);
            else AnimatedValue = evaluator != null && values.Length > 1
                ? evaluator.Evaluate(1f, (Java.Lang.Object)values[0], (Java.Lang.Object)last)
                : (Java.Lang.Object)last;
            foreach (var l in updateListeners.ToArray()) l.OnAnimationUpdate(this);
        }

        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }
    }

    public class StateListAnimator : Java.Lang.Object { }

    public class LayoutTransition : Java.Lang.Object { }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator { }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input * input;
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => 1f - (1f - input) * (1f - input);
    }

    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0) + 0.5f;
    }
}

namespace Android.Transitions
{
    public abstract class Transition : Java.Lang.Object
    {
        readonly List<ITransitionListener> listeners = new List<ITransitionListener>();

        public long StartDelay { get; private set; }
        public long Duration { get; private set; } = 300;
        public Android.Animation.ITimeInterpolator Interpolator { get; private set; }

        public virtual Transition SetStartDelay(long startDelay) { StartDelay = startDelay; return this; }
        public virtual Transition SetDuration(long duration) { Duration = duration; return this; }
        public virtual Transition SetInterpolator(Android.Animation.ITimeInterpolator interpolator) { Interpolator = interpolator; return this; }
        public virtual Transition AddListener(ITransitionListener listener) { listeners.Add(listener); return this; }
        public virtual Transition RemoveListener(ITransitionListener listener) { listeners.Remove(listener); return this; }

        internal IList<ITransitionListener> Listeners => listeners.ToArray();

        public interface ITransitionListener : IJavaObject
        {
            void OnTransitionCancel(Transition transition);
            void OnTransitionEnd(Transition transition);
            void OnTransitionPause(Transition transition);
            void OnTransitionResume(Transition transition);
            void OnTransitionStart(Transition transition);
        }
    }

    public class ChangeBounds : Transition { }

    public class AutoTransition : Transition { }

    public static class TransitionManager
    {
        /// <summary>The change made after this call shows at once: the transition starts, and ends on the next pass of the main looper.</summary>
        public static void BeginDelayedTransition(ViewGroup sceneRoot, Transition transition)
        {
            // A null transition gives no callbacks here, while Android's BeginDelayedTransition
            // uses its default transition when passed null.
            if (transition == null) return;
            foreach (var l in transition.Listeners) l.OnTransitionStart(transition);
            sceneRoot.Post(() =>
            {
                foreach (var l in transition.Listeners) l.OnTransitionEnd(transition);
            });
        }
    }
}

namespace Java.Lang
{
    public sealed class Integer : Object
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        public int IntValue() => value;
        public static implicit operator int(Integer i) => i.value;
        public static explicit operator Integer(int i) => new Integer(i);
        public override string ToString() => value.ToString();
    }

    public sealed class Float : Object
    {
        readonly float value;
        public Float(float value) { this.value = value; }
        public float FloatValue() => value;
        public static implicit operator float(Float f) => f.value;
        public override string ToString() => value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
