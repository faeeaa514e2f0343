namespace Cyrodor.UI.Core.API.UIElement
{
    using Style;
    using Property.Interface;
    using Property.Interface.Implementor;
    using Factory;
    using Style.Interface.Implementor;

    public class AppleSignInElement : UIElement, IAppleSignInElement
    {
        private readonly IAppleSignInPropertyImp appleSignInImp;

        /// <summary>
        /// Creates an AppleSignInElement.
        /// </summary>
        public AppleSignInElement() 
        {
            // The platform-specific implementor is created for this element and holds the actual
            // button state.
            this.appleSignInImp = PropertyImplementorFactory.Instance.MakeProperty<IAppleSignInPropertyImp>(this);
        }

        /// <summary>
        /// Gets or sets the theme of the AppleSignIn button.
        /// </summary>
        /// <value>The theme of the button.</value>
        public static AppleButtonTheme AppleButtonTheme { get; set; } = AppleButtonTheme.Light;


        /// <summary>
        /// Gets or sets the corner radius of the AppleSignIn button.
        /// </summary>
        /// <value>The corner radius of the AppleSignIn button.</value>
        public float ButtonCornerRadius
        {
            // Reads and writes go straight to the implementor, with no value cached here.
            get { return this.appleSignInImp.ButtonCornerRadius; }
            set { this.appleSignInImp.ButtonCornerRadius = value;  }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
