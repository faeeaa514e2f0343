/*
 * Copies the key and display text of a server contact-us category into a new client model, with no
 * validation or conversion of either value.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    internal class ContactUsCategory
    {
        public virtual Model.ContactUsCategory Parse(GContactUsCategory proto)
        {
            var serverResponse = new Model.ContactUsCategory
                                     {
                                         Key = proto.key,
                                         Text = proto.text
                                     };

            return serverResponse;
        }
    }
}
