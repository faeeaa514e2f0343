/*
 * Builds a 55 by 55 cast button that stacks a static icon and a Lottie animation in the same box,
 * then switches which one shows according to the cast state. The constructor builds both children
 * through CreateView, so UpdateCastButtonState can use them from the first call. Connecting shows
 * the animation; every other state shows the icon with its matching image and stops the animation.
 */
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.Chromecast.Context;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Constants;

namespace SyviRen.Core.Component
{
    public class CastButton : ConstraintContainer
    {
        private ImageElement icon;
        private LottieAnimationElement animation;
        
        public CastButton()
        {
            CreateView();
        }
        
        public void UpdateCastButtonState(CastState state)
        {
            switch (state)
            {
                // Connected and the default case differ only in the image they set. Both stop the
                // animation before hiding it, so it does not keep running while it is gone.
                case CastState.Connected:
                    icon.Visibility = Visibility.Visible;
                    icon.Image = Image.FromResource(Images.ButtonCastConnected);
                    animation.StopAnimation();
                    animation.Visibility = Visibility.Gone;
                    break;
                case CastState.Connecting:
                    icon.Visibility = Visibility.Gone;
                    animation.Visibility = Visibility.Visible;
                    animation.StartAnimation(true);
                    break;
                // Any other CastState value falls back to the plain cast icon, the same image
                // CreateView starts with.
                default:
                    icon.Visibility = Visibility.Visible;
                    icon.Image = Image.FromResource(Images.ButtonCast);
                    animation.StopAnimation();
                    animation.Visibility = Visibility.Gone;
                    break;
            }
        }

        private void CreateView()
        {
            Width = 55;
            Height = 55;

            icon = new ImageElement
            {
                WidthMode = SizeMode.Fix,
                HeightMode = SizeMode.Fix,
                Image = Image.FromResource(Images.ButtonCast),
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Center
            };
            AddChild(icon);

            animation = new LottieAnimationElement
            {
                HeightMode = SizeMode.Fix,
                WidthMode = SizeMode.Fix,
                VerticalLayoutGravity = LayoutGravity.Center,
                HorizontalLayoutGravity = LayoutGravity.Center
            };
            animation.LoadAnimation($"{Images.ButtonCastConnecting}.json");
            AddChild(animation);

            // The set first copies this container's current constraints, then adds the new
            // connections, and ApplyTo writes them back. Both children are added before this
            // point, so the set covers them.
            var set = new SCConstraintSet();
            set.Clone(this);
            
            set.Connect(icon, ConstraintSide.Right, null, ConstraintSide.Right, 15);
            set.Connect(icon, ConstraintSide.Left, null, ConstraintSide.Left, 15);
            set.Connect(icon, ConstraintSide.Top, null, ConstraintSide.Top, 10);
            set.Connect(icon, ConstraintSide.Bottom, null, ConstraintSide.Bottom, 15);
            
            // The animation is tied to the icon on all four sides with zero margin. It therefore
            // occupies the icon's exact box, and the two can swap in place.
            set.Connect(animation, ConstraintSide.Right, icon, ConstraintSide.Right, 0);
            set.Connect(animation, ConstraintSide.Left, icon, ConstraintSide.Left, 0);
            set.Connect(animation, ConstraintSide.Top, icon, ConstraintSide.Top, 0);
            set.Connect(animation, ConstraintSide.Bottom, icon, ConstraintSide.Bottom, 0);
            
            set.ApplyTo(this);
        }
    }
}
