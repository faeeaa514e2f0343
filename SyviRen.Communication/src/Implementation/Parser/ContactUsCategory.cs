/*
 * Maps a protobuf contact-us category to the API model by copying its key and text.
 */
namespace SyviRen.Communication.Implementation.Parser
{
  internal class ContactUsCategory
  {
    public virtual API.Model.ContactUsCategory Parse(com.cyrodor.galaxie.api.proto.GContactUsCategory proto) => new API.Model.ContactUsCategory()
    {
      Key = proto.key,
      Text = proto.text
    };
  }
}
