/*
 * Builds the KaraokeLogStreamingPlay proto request, turning each LogPlayItem into a streaming play
 * event in the repeated event field.
 */
using System.Collections.Generic;
using System.Linq;
using Communication.Galaxie.Request.Parameters;

namespace Communication.Galaxie.Request.Implementation;

internal class KaraokeLogStreamingPlayRequest : BaseRequest
{
    /// <summary>
    /// This property is write-only from outside, and only GetData reads it.
    /// </summary>
    public virtual IEnumerable<LogPlayItem> LogPlayItems { private get; set; }

    public override Exclusivity Exclusivity => Exclusivity.None;
    public override string Path => "KaraokeLogStreamingPlay";
    public override SequentialType SequentialType => SequentialType.NotSequential;

    public override ProtoBuf.IExtensible GetData()
    {
        var request = new com.cyrodor.galaxie.api.proto.KaraokeLogStreamingPlayRequest
        {
            session_token = Token
        };
        // When LogPlayItems is null the request is sent with no events. Items are converted lazily
        // by Select while AddRange enumerates them.
        if (LogPlayItems != null)
        {
            request.@event.AddRange(
                LogPlayItems.Select(value => value.ToProtoStreamingPlayEvent())
            );
        }

        return request;
    }
}
