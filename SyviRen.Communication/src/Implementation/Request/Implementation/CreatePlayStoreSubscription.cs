using System;
using System.Collections.Generic;
using System.Linq;
using SyviRen.Communication.API;
using SyviRen.Communication.Implementation.Request.Parameters;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Log;
using Cyrodor.UI.Core.API.Task;
using com.cyrodor.galaxie.api.proto;
using ProtoBuf;
using SyviRen.Communication.Implementation.Request.Translate;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
	/// <summary>
	/// Request that creates a subscription from a Play Store purchase.
	/// </summary>
	internal class CreatePlayStoreSubscription : BaseRequest
	{
		/// <summary>
		/// Path of the destination URL.
		/// </summary>
		private static readonly Uri PATH = new Uri("CreateStoreSubscription", UriKind.Relative);
		
		/// <summary>
		/// Gets or sets the store purchase parameter.
		/// </summary>
		/// <value>The store purchase parameter.</value>
		public virtual PlayStoreParameter Parameter { set; private get; }

		/// <summary>
		/// Gets or sets the supported features
		/// </summary>
		/// <value>The supported features.</value>
		public virtual IEnumerable<Feature> SupportedFeatures { set; private get; }

		/// <summary>
		/// Creates a new request.
		/// </summary>
		/// <param name="parserFactory">Factory of data parsers.</param>
		/// <param name="errorParser">Parser of error response.</param>
		public CreatePlayStoreSubscription(IParserFactory parserFactory, IErrorParser errorParser) : 
			base(parserFactory, errorParser)
		{
            // Retried only on communication errors.
            RetryOn = Retry.CommunicationError;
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
			return RequestType.CreatePlayStoreSubscription;
		}

		/// <summary>
		/// Gets the sequentiality.
		/// </summary>
		/// <returns>The queue.</returns>
		public override SequentialType GetSequentialType()
		{
			// Queued in the session sequence instead of running in parallel.
			return SequentialType.Session;
		}

		/// <summary>
		/// Gets the data associated to this request.
		/// </summary>
		/// <returns>The data.</returns>
		protected override ProtoBuf.IExtensible GetData()
		{
			CreateStoreSubscriptionRequest data = new CreateStoreSubscriptionRequest
			{
				session_token = Token,
				get_profile_list = true
			};		
			// The data option asks for the profile list in the reply, along with the
			// get_profile_list flag.
			data.data_option.Add(GDataOption.Enum.PROFILE_GET_LIST);

            // Features are optional; when null the request lists none.
            if (SupportedFeatures != null)
            {
                data.features.AddRange(SupportedFeatures.Select(value => ProtobufUtil.ToProtoFeature(value)));
            }
            // Parameter must be set first; it is nulled on reset, so a reused instance without it
            // throws here.
            Parameter.FillProto(ref data);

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
			// SupportedFeatures is not cleared and carries over to the next use.
			Parameter = null;
		}

	}
}
