/*
 * String identifiers for the contact form's name, email and comment fields and its reason
 * drop-down.
 */
namespace SyviRen.UI.Core.API.Identifiers
{
    public class ContactUsIdentifier
    {
        public const string NAME_FIELD = "name_field";
        public const string EMAIL_FIELD = "email_field";
        public const string COMMENT_FIELD = "comment_field";
        public const string REASON_DROP_DOWN = "reason_drop_down";
    }
}
