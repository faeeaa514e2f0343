/*
 * Builds a 40 by 60 container holding a static cast icon and a Lottie equalizer animation, each 40
 * tall and as wide as the container. UpdateSelectedCastState shows the icon when playback is
 * paused, or hides it and runs the animation when it is playing. The constructor creates both
 * children first, so the update method always finds them set.
 */
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Values.ColorGetters.Component;

namespace SyviRen.Core.Component
{
    /// <summary>
    /// Icon showing the state of the selected cast device
    /// </summary>
    public class SelectedCastDeviceIcon : ConstraintContainer
    {
        #region --- Contructors ---

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectedCastDeviceIcon()
        {
            // Must run here so both child fields exist before any update call.
            CreateView();
        }

        #endregion

        #region --- Update ---

        /// <summary>
        /// Updates the SelectedCastDeviceIcon when a device is selected
        /// <param name="isPaused">Whether playback on the cast device is paused</param>
        /// </summary>
        public void UpdateSelectedCastState(bool isPaused)
        {
            // Not paused means playing, so the animation replaces the static icon.
            if(!isPaused)
            {
                icon.Visibility = Visibility.Invisible;
                animation.Visibility = Visibility.Visible;
                animation.StartAnimation(true);
                return;
            }

            icon.Visibility = Visibility.Visible;
            // Reloads the same resource used at creation, so a paused state always shows the
            // default connected image.
            icon.Image = Image.FromResource(Images.DefaultCastDeviceConnectedIcon);
            // Stops the animation before hiding it, so a hidden animation is not left running.
            animation.StopAnimation();
            animation.Visibility = Visibility.Invisible;
        }
        #endregion


        #region --- Views ---

        LottieAnimationElement animation;
        ImageElement icon;
        private void CreateView()
        {
            // Both children are 40 tall, so each fills 40 of the 60 height.
            Width = 40;
            Height = 60;

            icon = new ImageElement
            {
                WidthMode = SizeMode.MatchParent,
                Height = 40,
                Image = Image.FromResource(Images.DefaultCastDeviceConnectedIcon)
            };
            
            AddChild(icon);

            animation = new LottieAnimationElement
            {
                WidthMode = SizeMode.MatchParent,
                Height = 40
            };

            animation.LoadAnimation(CastDevicesPopupColors.GetInstance().EqualizerJson);
            AddChild(animation);


            //-------Constraints-------
            SCConstraintSet constraints = new SCConstraintSet();
            // Copies the current layout, so it must follow both AddChild calls to include the
            // children.
            constraints.Clone(this);

            constraints.CenterVertically(icon, null);
            // Pins the animation's right side to a right side with a margin of 5.
            constraints.Connect(animation, ConstraintSide.Right, (INativeProperty)null, ConstraintSide.Right, 5);

            // Applied last, after every constraint is set.
            constraints.ApplyTo(this);

        }
        #endregion



    }
}
