using System;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Log;
using Cyrodor.UI.Core.API.Task;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
	/// <summary>
	/// Request that fetches the contact form categories.
	/// </summary>
	internal class GetContactUsCategories : BaseRequest
	{
		/// <summary>
		/// Path of the destination URL.
		/// </summary>
		private static readonly Uri PATH = new Uri("GetContactUsCategories", UriKind.Relative);
		
		/// <summary>
		/// Creates a new request
		/// </summary>
		/// <param name="parserFactory">Factory of data parsers.</param>
		/// <param name="errorParser">Parser of error response.</param>
		public GetContactUsCategories(IParserFactory parserFactory, IErrorParser errorParser) : 
			base(parserFactory, errorParser)
		{
			// Retried on every kind of failure.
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
			return RequestType.GetContactUsCategories;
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
			GetContactUsCategoriesRequest data = new GetContactUsCategoriesRequest
			{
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
			return false;
		}

		/// <summary>
		/// Reset this instance for reuse.
		/// </summary>
		protected override void OnReset()
		{
		}

	}
}
