using Android.Content;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.Component;
using Visibility = Cyrodor.UI.Core.API.Property.Interface.Visibility;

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

        Visibility ILottieAnimationView.Visibility
        {
            get => base.Visibility == ViewStates.Visible ? Visibility.Visible : base.Visibility == ViewStates.Invisible ? Visibility.Invisible : Visibility.Gone;
            set => base.Visibility = value == Visibility.Visible ? ViewStates.Visible : value == Visibility.Invisible ? ViewStates.Invisible : ViewStates.Gone;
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
