using System;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Log;
using Cyrodor.UI.Core.API.Task;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
	/// <summary>
	/// Request that sends a contact form message.
	/// </summary>
	internal class ContactUs : BaseRequest
	{
		/// <summary>
		/// Path of the destination URL.
		/// </summary>
		private static readonly Uri PATH = new Uri("ContactUs", UriKind.Relative);
		
		/// <summary>
		/// Gets or sets the sender name
		/// </summary>
		/// <value>The user name.</value>
		public virtual string Name { private get; set; }

		/// <summary>
		/// Gets or sets the sender email
		/// </summary>
		/// <value>The user email.</value>
		public virtual string Email { private get; set; }

		/// <summary>
		/// Gets or sets the sender message
		/// </summary>
		/// <value>The user message.</value>
		public virtual string Comment { private get; set; }

		/// <summary>
		/// Gets or sets the key of the selected category
		/// </summary>
		/// <value>The key of the selected category.</value>
		public virtual string CategoryKey { private get; set; }

		/// <summary>
		/// Gets or sets the version of the user client Karaoke.
		/// </summary>
		/// <value>The version of the user client Karaoke.</value>
		public virtual string ClientVersion { private get; set; }


		/// <summary>
		/// Creates a new request.
		/// </summary>
		/// <param name="parserFactory">Factory of data parsers.</param>
		/// <param name="errorParser">Parser of error response.</param>
		public ContactUs(IParserFactory parserFactory, IErrorParser errorParser) 
			: base(parserFactory, errorParser)
		{
			// Retried on every kind of failure, so the same message can reach the server more than
			// once.
			RetryOn = Retry.All;
		}

		/// <summary>
		/// Gets the exclusivity.
		/// </summary>
		/// <returns>The exclusivity.</returns>
		public override Exclusivity GetExclusivity()
		{
			return Exclusivity.None;
		}

		/// <summary>
		/// Gets the type of the request.
		/// </summary>
		/// <returns>The request type.</returns>
		public override RequestType GetRequestType()
		{
			return RequestType.ContactUs;
		}

		/// <summary>
		/// Gets the sequentiality.
		/// </summary>
		/// <returns>The queue.</returns>
		public override SequentialType GetSequentialType()
		{
			return SequentialType.NotSequential;
		}

		/// <summary>
		/// Gets the data associated to this request.
		/// </summary>
		/// <returns>The data.</returns>
		protected override ProtoBuf.IExtensible GetData()
		{
			ContactUsRequest data = new ContactUsRequest
			{
				user_email = Email,
				user_name = Name,
				user_comment = Comment,
				category_key = CategoryKey,
				client_version = ClientVersion,
				session_token = Token
			};

			return data;
		}

		/// <summary>
		/// Gets the path where the requets should be sent. relatively from the addresses given in Initiliaze().
		/// </summary>
		/// <returns>The path.</returns>
		protected override Uri GetPath()
		{
			return PATH;
		}

		/// <summary>
		/// Returns whether the request is securised or not.
		/// </summary>
		/// <returns><c>true</c>, if securised, <c>false</c> otherwise.</returns>
		protected override bool IsSecurised()
		{
			// The only request here sent secured, since it carries the sender's name, email and
			// message.
			return true;
		}

		/// <summary>
		/// Reset this instance for reuse.
		/// </summary>
		protected override void OnReset()
		{
			// Reset sets fields to empty strings, not null, before the instance is reused.
			Email = "";
			Name = "";
			CategoryKey = "";
			Comment = "";
			ClientVersion = "";
		}

	}
}
