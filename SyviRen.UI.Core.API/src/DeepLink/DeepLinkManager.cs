/*
 * Turns a deep link string into a DeepLinkAction and runs it. The device id is put in place of a
 * placeholder and the URL is parsed. An embedded app-link payload can replace the query with its
 * target URL's query. Path segments after the first are scanned for a known keyword, and the first
 * match parses the remaining segments and the query. Tracking parameters are then copied onto the
 * matched action. Links that don't match fall back to a DeepLinkUnknown, while a matched keyword
 * whose Parse fails yields null.
 */
using System;
using SyviRen.Core.API;
using SyviRen.UI.Core.API.Navigation;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System.Linq;
using Cyrodor.UI.Core.API.Logging;
using Communication.Galaxie.Request.Parameters;
using Newtonsoft.Json.Linq;
using System.Net;

namespace SyviRen.UI.Core.API.DeepLink
{
    public class DeepLinkManager : IDeepLinkManager
    {
        private readonly IAccount account;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly ISingManager singManager;
        private readonly string deviceId;
        private readonly IRemoteQuery remoteQuery;
        private readonly IRequestDefaultValues requestDefaultValues;
        private readonly IUIThreadQueue uiThread;

        public DeepLinkManager(IFlowNavigationHelper flowNavigationHelper, ISingManager singManager, IRemoteQuery remoteQuery, IDeviceId deviceId, IRequestDefaultValues requestDefaultValues, IUIThreadQueue uiThread, IAccount account)
        {
            if (flowNavigationHelper == null)
                throw new ArgumentNullException("flowNavigationHelper");
            if (singManager == null)
                throw new ArgumentNullException("singManager");
            if (remoteQuery == null)
                throw new ArgumentNullException("remoteQuery");
            if (requestDefaultValues == null)
                throw new ArgumentNullException("requestDefaultValues");
            if (uiThread == null) 
                throw new ArgumentNullException("uiThread");
            if (account == null)
                throw new ArgumentNullException("account");

            this.flowNavigationHelper = flowNavigationHelper;
            this.singManager = singManager;
            this.remoteQuery = remoteQuery;
            this.requestDefaultValues = requestDefaultValues;
            this.uiThread = uiThread;
            this.account = account;

            // The id is read once here and reused by ReplaceMacro for every link.
            this.deviceId = deviceId.GetId();
        }

        /// <inheritdoc />
        public virtual void ExecuteAction(string link)
        {
            // Blank or null links do nothing, and a null result from HandleUrl (a matched keyword
            // whose Parse failed) is skipped by the null-conditional call.
            if (!string.IsNullOrWhiteSpace(link))
            {
                var deepLinkAction = HandleUrl(link);
                 
                (deepLinkAction)?.Execute();
            }
        }

        public virtual DeepLinkAction HandleUrl(string url)
        {
            var httpsUrl = ReplaceMacro(url);
            // A relative or malformed URL makes this throw, and nothing in HandleUrl or
            // ExecuteAction catches it.
            Uri uri = new Uri(httpsUrl);

            var path = uri.AbsolutePath;
            var queryParams = HttpUtility.ParseQueryString(uri);

            // This fallback holds the link after the placeholder was replaced and is returned
            // whenever no action can be matched.
            var defaultDeepLinkAction = new DeepLinkUnknown(flowNavigationHelper.CommandManager)
            {
                Link = httpsUrl
            };

            string applink_data;
            if (queryParams.TryGetValue("al_applink_data", out applink_data))
            {
                try
                {
                    // This throws if the payload is not valid JSON, lacks "target_url" or holds an
                    // invalid URL; the link then falls back as a failed parse does below.
                    JObject embeddedData = JObject.Parse(WebUtility.UrlDecode(applink_data));
                    string targetUrl = embeddedData.GetValue("target_url").Value<string>();
                    if (!string.IsNullOrEmpty(targetUrl))
                    {
                        // Only the query is replaced, and the path still comes from the outer URL.
                        // The action is therefore chosen by the outer path but parsed with the
                        // target URL's parameters.
                        queryParams = HttpUtility.ParseQueryString(new Uri(targetUrl));
                    }
                }
                catch (Exception)
                {
                    Logs.Error("DeepLinkAction:Parse failed:" + path, "sk_ui");
                    return defaultDeepLinkAction;
                }
            }

            if (string.IsNullOrEmpty(path))
                return defaultDeepLinkAction;

            // For "/app/song/123" the segments are ["app", "song", "123"], and empty pieces from
            // doubled or trailing slashes are dropped.
            string[] segments = path.Split(new [] { "/" }, StringSplitOptions.RemoveEmptyEntries);

            // Two segments are needed because the first one is never tested as a keyword.
            if (segments.Length < 2)
                return defaultDeepLinkAction;

            DeepLinkAction deepLinkAction = null;
            try
            {
                // The first known keyword from index 1 on wins. For [app, song, 123] the loop
                // matches "song" at i = 1 and passes ["song", "123"], keyword included, to Parse.
                for (int i = 1; i < segments.Length; i++)
                {
                    deepLinkAction = GetDeepLinkAction(segments[i]);
                    if(deepLinkAction != null)
                    {
                        var param = segments.Skip(i).Take(segments.Length - i).ToArray();
                        // A rejected parse returns null rather than the fallback, so ExecuteAction
                        // runs nothing.
                        if(!deepLinkAction.Parse(param, queryParams))
                            return null;

                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while building or parsing an action discards it, so the fallback
                // is returned.
                Logs.Error("DeepLinkAction:Parse failed:" + path, "sk_ui");
                deepLinkAction = null;
            }

            if (deepLinkAction != null)
            {
                // These values come from the query in effect, which is the target URL's query when
                // an app-link payload was used. Keys that are missing leave the fields unset.
                string logToken;
                if (queryParams.TryGetValue("lt", out logToken))
                {
                    deepLinkAction.LogToken = logToken;
                }

                string utmSource;
                if (queryParams.TryGetValue("utm_source", out utmSource))
                {
                    deepLinkAction.UtmSource = utmSource;
                }

                string utmMedium;
                if (queryParams.TryGetValue("utm_medium", out utmMedium))
                {
                    deepLinkAction.UtmMedium = utmMedium;
                }

                string utmCampaign;
                if (queryParams.TryGetValue("utm_campaign", out utmCampaign))
                {
                    deepLinkAction.UtmCampaign = utmCampaign;
                }

                string utmContent;
                if (queryParams.TryGetValue("utm_content", out utmContent))
                {
                    deepLinkAction.UtmContent = utmContent;
                }
            }

            return (deepLinkAction ?? defaultDeepLinkAction);
        }

        private DeepLinkAction GetDeepLinkAction(string segment)
        {
            // Matching ignores case. "genres", "eras" and "languages" share one action type, and
            // any other segment returns null so the caller keeps scanning.
            switch (segment.ToLower())
            {
                case "song":
                    return new DeepLinkKaraokeSong(flowNavigationHelper.CommandManager, singManager, remoteQuery, requestDefaultValues, uiThread);
                case "artist":
                    return new DeepLinkArtist(flowNavigationHelper.CommandManager);
                case "subscription":
                    return new DeepLinkSubscription(flowNavigationHelper, account);
                case "party_mix":
                    return new DeepLinkPartyMix(flowNavigationHelper.CommandManager);

                case "genres":
                case "eras":
                case "languages":
                    return new DeepLinkFilteredList(flowNavigationHelper.CommandManager);
                case "artists":
                    return new DeepLinkArtistFilteredList(flowNavigationHelper.CommandManager);
            }

            return null;
        }

        private string ReplaceMacro(string url)
        {
            // Every occurrence of the exact, case-sensitive placeholder is replaced.
            return url.Replace("[linkid_value]", deviceId);
        }
    }
}
