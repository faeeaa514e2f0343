using Android.Content;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.Component;
using CoreVisibility = Cyrodor.UI.Core.API.Property.Interface.Visibility;

namespace Cyrodor.UI.Android.API.Component
{
    /// <summary>
    /// Native side of a Lottie animation element: it keeps the animation (name or address) it is
    /// given and whether it plays, and holds the element's placeholder image as a child.
    /// </summary>
    public class LottieAnimationViewAndroid : ConstraintLayout, ILottieAnimationView
    {
        public LottieAnimationViewAndroid(Context context) : base(context)
        {
        }

        public string Animation { get; private set; }

        public bool IsAnimating { get; private set; }

        public bool Loop { get; private set; }

        CoreVisibility ILottieAnimationView.Visibility
        {
            get => Visibility == ViewStates.Visible ? CoreVisibility.Visible : Visibility == ViewStates.Invisible ? CoreVisibility.Invisible : CoreVisibility.Gone;
            set => Visibility = value == CoreVisibility.Visible ? ViewStates.Visible : value == CoreVisibility.Invisible ? ViewStates.Invisible : ViewStates.Gone;
        }

        public void LoadAnimation(LottieAnimationElement lottieAnimationElement, string animation)
        {
            Animation = animation;
        }

        public void LoadAnimationFromUrl(LottieAnimationElement lottieAnimationElement, string url)
        {
            Animation = url;
        }

        public void StartAnimation(bool loop)
        {
            Loop = loop;
            IsAnimating = true;
        }

        public void StopAnimation()
        {
            IsAnimating = false;
        }
    }
}
