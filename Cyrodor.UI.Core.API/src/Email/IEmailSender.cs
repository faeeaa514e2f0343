/*
 * Sends an email described by an EmailDataBuilder that is passed in whole.
 */
namespace Cyrodor.UI.Core.API.Email
{
    public interface IEmailSender
    {
        void Send(EmailDataBuilder emailDataBuilder);
    }
}
