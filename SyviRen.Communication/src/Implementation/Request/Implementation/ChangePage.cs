using System;
using System.Collections.Generic;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Log;
using Cyrodor.UI.Core.API.Task;
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
	/// <summary>
	/// Request that moves through a paginated list using the tokens in PaginationTokens.
	/// </summary>
	internal class ChangePage : BaseRequest
	{
		/// <summary>
		/// Path of the destination URL.
		/// </summary>
		private static readonly Uri PATH = new Uri("GetPaginatedListPages", UriKind.Relative);

		/// <summary>
		/// List of the extra tokens.
		/// </summary>
		public virtual IList<string> PaginationTokens { get; private set; }

		/// <summary>
		/// Action of the change page request.
		/// </summary>
		public virtual ChangePageAction Action { private get; set; }

		/// <summary>
		/// Creates a new request.
		/// </summary>
		/// <param name="parserFactory">Factory of data parsers.</param>
		/// <param name="errorParser">Parser of error response.</param>
		public ChangePage(IParserFactory parserFactory, IErrorParser errorParser) 
			: base(parserFactory, errorParser)
		{
			// The list is created once and only cleared on reset, so callers fill it in place.
			PaginationTokens = new List<string>();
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
			return RequestType.ChangePage;
		}

		/// <summary>
		/// Gets the sequentiality.
		/// </summary>
		/// <returns>The queue.</returns>
		public override SequentialType GetSequentialType()
		{
			// Not sequential, so page changes may run alongside other requests.
			return SequentialType.NotSequential;
		}

		/// <summary>
		/// Gets the data associated to this request.
		/// </summary>
		/// <returns>The data.</returns>
		protected override ProtoBuf.IExtensible GetData()
		{
			GetPaginatedListPagesRequest data = new GetPaginatedListPagesRequest
			{
				session_token = Token,
				action = ProtobufUtil.ToProtoPaginatedListPagesAction(Action)
			};

			// Tokens are sent in list order; an empty list sends no token.
			foreach (string paginationToken in PaginationTokens) {
				data.pagination_token.Add(paginationToken);
			}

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
			// Reset falls back to Previous, so an Action left unset after reuse moves backwards.
			Action = ChangePageAction.Previous;
			// Clearing keeps the same list instance that callers hold.
			PaginationTokens.Clear();
		}

	}
}
