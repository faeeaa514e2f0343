using System;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Model;
using SyviRen.Communication.Implementation.Request.Parser;
using Cyrodor.UI.Core.API.Log;
using Cyrodor.UI.Core.API.Task;

namespace SyviRen.Communication.Implementation.Request.Implementation
{
    /// <summary>
    /// Request approving the agreements; it also asks for the profile list in the reply.
    /// </summary>
    internal class ApproveAgreements : BaseRequest
    {
        /// <summary>
        /// Path of the destination URL.
        /// </summary>
        private static readonly Uri PATH = new Uri("ApproveAgreements", UriKind.Relative);

        /// <summary>
        /// Creates a new request
        /// </summary>
        /// <param name="parserFactory">Factory parser service.</param>
        /// <param name="errorParser">Error response parser.</param>
        public ApproveAgreements(IParserFactory parserFactory, IErrorParser errorParser) : 
			base(parserFactory, errorParser)
        {
            // Retried only on communication errors.
            RetryOn = Retry.CommunicationError;
		}


        #region BaseRequest implementation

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
            return RequestType.ApproveAgreements;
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
            // Both the profile list flag and the PROFILE_GET_LIST data option are set so the reply
            // includes the profiles.
            ApproveAgreementsRequest data = new ApproveAgreementsRequest
            {
                get_profile_list = true,
                session_token = Token,
                data_option = { GDataOption.Enum.PROFILE_GET_LIST }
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
            // Sent unsecured although it carries the session token.
            return false;
        }

        /// <summary>
        /// Reset this instance for reuse.
        /// </summary>
        protected override void OnReset()
        {
        }
        #endregion
    }
}
