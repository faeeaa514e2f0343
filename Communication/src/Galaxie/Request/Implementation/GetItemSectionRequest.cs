/*
 * Asks GetItemSection for one section of a page in an unsequenced request. The section is
 * identified by the caller's PageID and SectionID, sent with the session token.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetItemSectionRequest : BaseRequest
  {
    public virtual string PageID { private get; set; }

    public virtual string SectionID { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetItemSection"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // Fully qualified because the class has the same name as the proto message.
      var lRequest = new com.cyrodor.galaxie.api.proto.GetItemSectionRequest
                     {
                       session_token = Token,
                       section_id    = SectionID,
                       page_id       = PageID,
                     };
      return lRequest;
    }
  }
}
