/*
 * Builds the UserForgotPassword request from an email, a language tag and a product name. Only
 * this request is marked securised. It sends no session token and does not depend on a session. It
 * retries on communication errors, and OnReset empties all three inputs.
 */
using System;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
  internal class UserForgotPassword : BaseRequest
  {
    private static readonly Uri PATH = new Uri("UserForgotPassword", UriKind.Relative);

    public UserForgotPassword(IParserFactory parserFactory, IErrorParser errorParser) : base(parserFactory, errorParser) => this.RetryOn = Retry.CommunicationError;

    public virtual string Email { private get; set; }

    public virtual string Language { private get; set; }

    public virtual string Product { private get; set; }

    public override Exclusivity GetExclusivity() => Exclusivity.None;

    public override RequestType GetRequestType() => RequestType.UserForgotPassword;

    public override SequentialType GetSequentialType() => SequentialType.NotSequential;

    public override bool IsSessionDependant() => false;

    protected override IExtensible GetData() => (IExtensible) new UserForgotPasswordRequest()
    {
      // The product name is wrapped in a GProduct, and the email is sent in the username field.
      product = new GProduct() { name = this.Product},
      language_tag = this.Language,
      username = this.Email
    };

    protected override Uri GetPath() => PATH;

    /// <summary>
    /// Returning true marks this request as securised, unlike the session and search requests that
    /// return false.
    /// </summary>
    protected override bool IsSecurised() => true;

    protected override void OnReset()
    {
      this.Language = "";
      this.Email = "";
      this.Product = "";
    }
  }
}
