/*
 * Keeps a stack of reusable request objects for each request type and publishes default headers
 * built from the server configuration to NetworkFactory. The constructor creates one empty stack
 * per request type and assembles the headers. Free resets a request and returns it to its type's
 * stack, and Dispose empties the pool.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using SyviRen.Communication.API.Parameters;
using SyviRen.Communication.Implementation.Request;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Communication.Implementation {
    internal class RequestFactory : IRequestFactory, IDisposable {
        internal const string HEADER_INFO_DEVICEMODEL = "info-device-model";
        internal const string HEADER_INFO_OSVERSION = "info-os-version";
        internal const string HEADER_INFO_PLATFORM = "info-platform";
        internal const string HEADER_INFO_PRODUCT = "info-product";
        internal const string HEADER_INFO_VERSION = "info-version";

        private readonly IServiceProvider container;
        /// <summary>
        /// Maps each request type to its own stack of idle requests, using a dedicated comparer for
        /// the enum key.
        /// </summary>
        private readonly IDictionary<BaseRequest.RequestType, Stack<BaseRequest>> requestPool = new Dictionary<BaseRequest.RequestType, Stack<BaseRequest>>(new EnumComparator<BaseRequest.RequestType>());
        private readonly IServerConfig serverConfig;
        private readonly IWorkerThreadQueue workerThreadQueue;

        public RequestFactory(IServiceProvider container,
                              IWorkerThreadQueue workerThreadQueue,
                              IServerConfig serverConfig) {
            this.container = container ?? throw new ArgumentNullException(nameof(container));
            this.workerThreadQueue = workerThreadQueue ?? throw new ArgumentNullException(nameof(workerThreadQueue));
            this.serverConfig = serverConfig ?? throw new ArgumentNullException(nameof(serverConfig));

            var count = typeof(BaseRequest.RequestType).GetTypeInfo().DeclaredFields.Count();

            // Casts each index from 0 to count - 1 to a request type, so the pool matches the enum
            // only when its values form a contiguous run starting at zero.
            for (var i = 0; i < count; i++) {
                requestPool.Add((BaseRequest.RequestType) i, new Stack<BaseRequest>());
            }

            // Only non-blank config values become headers; for example, a whitespace-only Product
            // leaves out info-product entirely.
            var defaultHeaders = new Dictionary<string, string>();

            if (!string.IsNullOrWhiteSpace(serverConfig.OsType)) {
                defaultHeaders.Add(HEADER_INFO_PLATFORM, serverConfig.OsType);
            }

            if (!string.IsNullOrWhiteSpace(serverConfig.ClientVersion)) {
                defaultHeaders.Add(HEADER_INFO_VERSION, serverConfig.ClientVersion);
            }

            if (!string.IsNullOrWhiteSpace(serverConfig.OsVersion)) {
                defaultHeaders.Add(HEADER_INFO_OSVERSION, serverConfig.OsVersion);
            }

            if (!string.IsNullOrWhiteSpace(serverConfig.DeviceModel)) {
                defaultHeaders.Add(HEADER_INFO_DEVICEMODEL, serverConfig.DeviceModel);
            }

            if (!string.IsNullOrWhiteSpace(serverConfig.Product)) {
                defaultHeaders.Add(HEADER_INFO_PRODUCT, serverConfig.Product);
            }

            // Stores an immutable copy, so the local dictionary cannot change the published
            // headers afterwards.
            NetworkFactory.DefaultHeaders = defaultHeaders.ToImmutableDictionary();
        }

        #region Release

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Clears only the pooled requests, and only when called through Dispose().
                requestPool?.Clear();
            }
        }

        private void Free(BaseRequest request) {
            // The indexer throws KeyNotFoundException if the request's type has no stack in the
            // pool.
            var requestStack = requestPool[request.GetRequestType()];

            // Resets the request before pushing it, so the next user of a pooled request gets no
            // leftover state.
            request.Reset();

            requestStack.Push(request);
        }

        #endregion
    }
}
