/*
 * Holds the single string identifier for the contact-us info email element.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class ContactUsInfoIdentifier
    {
        public const string CONTACT_US_INFO_EMAIL = "contact_us_info_email";
    }
}
