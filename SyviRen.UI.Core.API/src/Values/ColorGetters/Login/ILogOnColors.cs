using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    /// <summary>
    /// Colours and styles for the sign-in screen, matching the controls of the sign-in view; an
    /// implementation must supply a value for every member the screen applies.
    /// </summary>
    public interface ILogOnColors
    {
        /// <summary>
        /// The log on background
        /// </summary>
        Color Background { get; }

        /// <summary>
        /// The log on email edit text style
        /// </summary>
        EditTextElementStyle EmailEditTextStyle { get; }

        /// <summary>
        /// The log on with facebook text color
        /// </summary>
        Color FacebookText { get; }

        /// <summary>
        /// Style for the forgot password button style
        /// </summary>
        ButtonElementStyle ForgotPasswordButtonStyle { get; }

        /// <summary>
        /// Behavior for the loading
        /// </summary>
        LoadingBehaviourStyle LoadingStyle { get; }

        /// <summary>
        /// Style for the log on button style
        /// </summary>
        ButtonElementStyle LogOnButtonStyle { get; }

        /// <summary>
        /// Style for the not yet a member button style
        /// </summary>
        ButtonElementStyle NotYetAMemberButtonStyle { get; }

        /// <summary>
        /// The log on with cred or again text color
        /// </summary>
        Color OrText { get; }

        /// <summary>
        /// The log on password edit text style
        /// </summary>
        EditTextElementStyle PasswordEditTextStyle { get; }
    }
}
