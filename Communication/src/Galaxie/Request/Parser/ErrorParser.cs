using System.IO;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model.Parser;
using ProtoBuf;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	/// <summary>
	/// Reads the GError body of an answer marked "Protobuf-Class: ErrorResponse".
	/// </summary>
	internal class ErrorParser
	{
		public Model.Error Parse(Stream serializedProto)
		{
			return new BaseError().Parse(Serializer.Deserialize<GError>(serializedProto));
		}
	}
}
