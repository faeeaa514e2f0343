/*
 * Names three document kinds: privacy policies, EULA and FAQ.
 */
namespace SyviRen.UI.Core.API.Model
{
    public enum LegalDocumentType
    {
        PrivacyPolicies,
        EULA,
        FAQ
    }
}
