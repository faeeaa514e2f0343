/*
 * Builds the unsecured LogSessionEnd request, which sends a session duration in whole seconds plus
 * optional current and event times. Callers set the write-only properties, GetData copies them
 * into the protobuf message, and OnReset puts them back to their defaults. It retries on HTTP
 * errors and does not depend on a session.
 */
using System;
using System.Globalization;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
  internal class LogSessionEnd : BaseRequest
  {
    private const long RETRY_MS = 10000L;

    private static readonly Uri PATH = new Uri("LogSessionEnd", UriKind.Relative);

    private DateTime currentTime;
    private DateTime eventTime;

    public LogSessionEnd(IParserFactory parserFactory, IErrorParser errorParser) : base(parserFactory, errorParser)
    {
      // DateTime.MaxValue marks a time as not set. GetData omits any time still equal to it.
      this.currentTime = DateTime.MaxValue;
      this.eventTime = DateTime.MaxValue;
      this.RetryOn = Retry.OnHttpError;
    }

    public virtual DateTime CurrentTime
    {
      private get => this.currentTime;
        set => this.currentTime = value;
    }

    public virtual TimeSpan Duration { private get; set; }

    public virtual DateTime EventTime
    {
      private get => this.eventTime;
        set => this.eventTime = value;
    }

    public override Exclusivity GetExclusivity() => Exclusivity.None;

    public override RequestType GetRequestType() => RequestType.LogSessionEnd;

    public override SequentialType GetSequentialType() => SequentialType.NotSequential;

    public override bool IsSessionDependant() => false;

    protected override IExtensible GetData()
    {
      // Convert.ToInt32 rounds to the nearest whole second, with halves going to even. For
      // example, 90.6 s is sent as 91 and 2.5 s as 2.
      LogSessionEndRequest logSessionEndRequest = new LogSessionEndRequest()
      {
        duration_sec = Convert.ToInt32(this.Duration.TotalSeconds),
        session_token = this.Token
      };

      // Only a time below the MaxValue marker is sent. Times are formatted with the invariant
      // culture and no zone or fraction, for example 2000-01-02T03:04:05.
      DateTime dateTime = DateTime.MaxValue;
      if (dateTime > this.CurrentTime)
        logSessionEndRequest.current_time = this.CurrentTime.ToString("yyyy-MM-ddTHH:mm:ss", (IFormatProvider)CultureInfo.InvariantCulture);
      dateTime = DateTime.MaxValue;
      if (dateTime > this.EventTime)
        logSessionEndRequest.event_time = this.EventTime.ToString("yyyy-MM-ddTHH:mm:ss", (IFormatProvider)CultureInfo.InvariantCulture);
      return (IExtensible) logSessionEndRequest;
    }

    protected override Uri GetPath() => PATH;

    protected override long GetTimeout() => RETRY_MS;

    protected override bool IsSecurised() => false;

    protected override void OnReset()
    {
      this.Duration = TimeSpan.Zero;
      this.CurrentTime = DateTime.MaxValue;
      this.EventTime = DateTime.MaxValue;
    }
  }
}
