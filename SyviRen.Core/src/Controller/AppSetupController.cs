/*
 * Shows the app setup screen hidden and fades it in once. OnCreateView sets the view's opacity to
 * 0, SetupView builds a linear alpha animation toward full opacity, and the first OnResume starts
 * it. Later resumes skip the fade through the fadedIn flag. Dispose releases the animation. The
 * header components are hidden, and the view extends under the navigation bar.
 */
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.Core.Controller
{
    public class AppSetupController : SKController<EmptyModel, IAppSetupView>
    {
        /// <summary>
        /// Set on the first OnResume so that coming back to this screen does not replay the fade.
        /// </summary>
        private bool fadedIn;
        private IAnimation fadeInAnimation;

        public AppSetupController(EmptyModel model, IAppSetupView viewHolder, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
        {
        }

        public override bool OnBackPressed()
        {
            return false;
        }

        protected override bool ExtendUnderNavBar => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fadeInAnimation?.Dispose();
                // Clearing the field after disposal makes a second Dispose call skip the animation
                // instead of disposing it twice.
                fadeInAnimation = null;
            }

            base.Dispose(disposing);
        }

        protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
        {
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            HeaderComponents.Visibility = Visibility.Gone;
        }

        protected override void OnCreateView()
        {
            base.OnCreateView();

            View.Opacity = 0;
        }

        protected override void OnResume()
        {
            base.OnResume();

            if (!fadedIn)
            {
                fadedIn = true;

                // Relies on SetupView having assigned fadeInAnimation before the first resume.
                fadeInAnimation.Start();
            }
        }

        protected override void SetupView()
        {
            base.SetupView();

            fadeInAnimation = CreateFadeInAnimation();
        }

        private IAnimation CreateFadeInAnimation()
        {
            var anim = new AlphaAnimation(View)
            {
                Duration = 500,
                Interpolator = AnimationEasing.Linear,
                ToAlpha = 1
            };

            return anim;
        }
    }
}
