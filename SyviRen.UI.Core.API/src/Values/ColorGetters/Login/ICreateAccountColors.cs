using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style;

namespace SyviRen.UI.Core.API.Values.ColorGetters.Login
{
    /// <summary>
    /// Colours and styles for the account-creation screen; they are read-only, so an implementation
    /// supplies fixed values and callers cannot restyle through it.
    /// </summary>
    public interface ICreateAccountColors
    {
        /// <summary>
        /// Style for the already a member button style
        /// </summary>
        ButtonElementStyle AlreadyAMemberButtonStyle { get; }

        /// <summary>
        /// The create account background
        /// </summary>
        Color Background { get; }

        /// <summary>
        /// The create account confirm password edit text style
        /// </summary>
        EditTextElementStyle ConfirmPasswordEditTextStyle { get; }

        /// <summary>
        /// The allow and acknowledge text color
        /// </summary>
        Color LegalTextColor { get; }

        /// <summary>
        /// Style for the create account button style
        /// </summary>
        ButtonElementStyle CreateAccountButtonStyle { get; }

        /// <summary>
        /// The create account email edit text style
        /// </summary>
        EditTextElementStyle EmailEditTextStyle { get; }

        /// <summary>
        /// The log on with facebook text color
        /// </summary>
        Color FacebookText { get; }

        /// <summary>
        /// Behavior for the loading
        /// </summary>
        LoadingBehaviourStyle LoadingStyle { get; }

        /// <summary>
        /// The log on with cred or again text color
        /// </summary>
        Color OrText { get; }

        /// <summary>
        /// The create account password edit text style
        /// </summary>
        EditTextElementStyle PasswordEditTextStyle { get; }
    }
}
