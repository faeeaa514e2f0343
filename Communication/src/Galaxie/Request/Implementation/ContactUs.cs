/*
 * Packs a contact form into a ContactUsRequest with the session token: name, email, comment,
 * category key and client version. Each property is write-only to callers and is copied unchanged
 * in GetData.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class ContactUs : BaseRequest
  {
    public virtual string CategoryKey { private get; set; }

    public virtual string ClientVersion { private get; set; }

    public virtual string Comment { private get; set; }

    public virtual string Email { private get; set; }

    public virtual string Name { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "ContactUs"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // No value is checked or trimmed here, so any property the caller never set stays null in
      // the message.
      return new ContactUsRequest
             {
                user_email     = Email,
                user_name      = Name,
                user_comment   = Comment,
                category_key   = CategoryKey,
                client_version = ClientVersion,
                session_token  = Token
             };
    }
  }
}
