/*
 * Requests the structure of the page named by PageID, with the session token, in an unsequenced
 * GetPageStructure call.
 */
using System.Net.Http;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;

namespace Communication.Galaxie.Request.Implementation
{
  internal class GetPageStructureRequest : BaseRequest
  {
    public virtual string PageID { private get; set; }

    public override Exclusivity Exclusivity
    {
      get { return Exclusivity.None; }
    }

    public override string Path
    {
      get { return "GetPageStructure"; }
    }

    public override SequentialType SequentialType
    {
      get { return SequentialType.NotSequential; }
    }

    public override IExtensible GetData()
    {
      // Fully qualified because the class has the same name as the proto message type.
      var lRequest = new com.cyrodor.galaxie.api.proto.GetPageStructureRequest
                     {
                       session_token = Token,
                       page_id       = PageID,
                     };
      return lRequest;
    }
  }
}
