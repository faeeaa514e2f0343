/*
 * Decodes a serialized stream into a DataModel.
 */
using Communication.Galaxie.Model;
using System.IO;

namespace Communication.Galaxie.Request.Parser
{
	public interface IParser
	{
		DataModel Parse (Stream serializedProto);
	}
}
