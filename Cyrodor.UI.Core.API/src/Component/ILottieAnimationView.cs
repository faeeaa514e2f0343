/*
 * Declares an animation view with a visibility. It loads an animation for a
 * LottieAnimationElement, either from a string or from a URL, and then starts it (looping or not)
 * or stops it.
 */
using Cyrodor.UI.Core.API.Property.Interface;

namespace Cyrodor.UI.Core.API.Component
{
    public interface ILottieAnimationView
    {
        Visibility Visibility { get; set; }

        void LoadAnimation(LottieAnimationElement lottieAnimationElement, string animation);
        void LoadAnimationFromUrl(LottieAnimationElement lottieAnimationElement, string url);
        void StartAnimation(bool loop);
        void StopAnimation();
    }
}
