/*
 * The streaming-play log answer is only deserialized and logged by the base class; a new empty
 * model is returned each time.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class KaraokeLogStreamingPlayParser : ProtoParser<KaraokeLogStreamingPlayResponse>
	{
		protected override DataModel Parse(KaraokeLogStreamingPlayResponse response)
		{
			return new DataModel();
		}
	}
}
