/*
 * String identifiers for the EULA screen's EULA, privacy-policy and continue buttons.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class EulaAgreementIdentifier
    {
        public const string EULA_BUTTON = "eula_button";
        public const string PRIVACY_POLICY_BUTTON = "privacy_policy_button";
        public const string CONTINUE_BUTTON = "continue_button";
    }
}
