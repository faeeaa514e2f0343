/*
 * Base for typed response parsers: Parse(Stream) deserializes the protobuf body into TResponse,
 * logs its text form under the communication tag, then passes it to the subclass's Parse.
 */
using System.IO;
using ProtoBuf;
using Cyrodor.UI.Core.API.Logging;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal abstract class ProtoParser<TResponse> : IParser where TResponse : IExtensible
	{
		protected abstract DataModel Parse(TResponse response);

		public DataModel Parse(Stream serializedProto)
		{
			TResponse proto = Serializer.Deserialize<TResponse>(serializedProto);
			Logs.Info(ProtobufUtilImpl.ToStringFormat(proto), "sk_communication");
			return Parse(proto);
		}
	}
}
