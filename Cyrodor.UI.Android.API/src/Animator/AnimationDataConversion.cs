/*
 * Maps the core AnimationEasing values onto native Android interpolators, so a platform-neutral
 * easing choice can drive Android animations.
 */
using Android.Animation;
using Android.Runtime;
using Android.Transitions;
using Android.Views.Animations;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using IInterpolator = Android.Views.Animations.IInterpolator;
using Math = System.Math;
using System;

namespace Cyrodor.UI.Android.API.Animator {
	/// <summary>
	/// Preserve keeps the linker from stripping these members.
	/// </summary>
	[Preserve(AllMembers = true)]
	public class AnimationDataConversion
    {
		/// <summary>
		/// Each call builds a new interpolator, so callers never share an instance.
		/// </summary>
		public IInterpolator EasingToTimeInterpolator(AnimationEasing animationEasing)
		{
			switch (animationEasing)
			{
				case AnimationEasing.Linear:
					return new LinearInterpolator();
				// EaseInOut uses the platform curve that starts and ends slowly, speeding up
				// through the middle.
				case AnimationEasing.EaseInOut:
					return new AccelerateDecelerateInterpolator();
				case AnimationEasing.EaseIn:
					return new AccelerateInterpolator();
				case AnimationEasing.EaseOut:
					return new DecelerateInterpolator();
			}
			// Any easing not listed here throws, so adding a new AnimationEasing value needs a
			// case here.
			throw new System.NotImplementedException("AnimationEasing: " + animationEasing.ToString() + " is not implemented in AnimationDataConversion.EasingToTimeInterpolator");
		}
	}
}
