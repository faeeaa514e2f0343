/*
 * Lists the legal documents the app can show: privacy policies, EULA and FAQ.
 */
namespace SyviRen.Core.Model
{
    public enum LegalDocumentType
    {
        PrivacyPolicies,
        EULA,
        FAQ
    }
}
