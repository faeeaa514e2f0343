/*
 * Turns an incoming link into a DeepLinkAction and runs it. HandleUrl puts the device id into the
 * link, splits the URI path into segments and reads the query parameters, which can instead come
 * from an embedded app-link target url. It then picks the first segment after the first one that
 * names a known action, lets that action parse the rest, and copies tracking parameters onto it.
 * Links it cannot place become a DeepLinkUnknown, which opens the link externally.
 */
using System;
using Newtonsoft.Json.Linq;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using System.Linq;
using System.Net;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Accounts;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Network;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.DeepLink
{
    public class DeepLinkManager : IDeepLinkManager
    {
        private readonly IAccount account;
        private readonly IFlowNavigationHelper flowNavigationHelper;
        private readonly ISingManager singManager;
        /// <summary>
        /// Read once at construction and used by ReplaceMacro for every link.
        /// </summary>
        private readonly string deviceId;
        private readonly IRemoteQuery remoteQuery;
        private readonly IRequestDefaultValues requestDefaultValues;
        private readonly IUIThreadQueue uiThread;

        public DeepLinkManager(IFlowNavigationHelper flowNavigationHelper, ISingManager singManager, IRemoteQuery remoteQuery, IDeviceId deviceId, IRequestDefaultValues requestDefaultValues, IUIThreadQueue uiThread, IAccount account)
        {
            this.flowNavigationHelper = flowNavigationHelper ?? throw new ArgumentNullException(nameof(flowNavigationHelper));
            this.singManager = singManager ?? throw new ArgumentNullException(nameof(singManager));
            this.remoteQuery = remoteQuery ?? throw new ArgumentNullException(nameof(remoteQuery));
            this.requestDefaultValues = requestDefaultValues ?? throw new ArgumentNullException(nameof(requestDefaultValues));
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
            this.account = account ?? throw new ArgumentNullException(nameof(account));
            this.deviceId = deviceId.GetId();
        }

        public virtual void ExecuteAction(string link)
        {
            if (string.IsNullOrWhiteSpace(link)) return;

            // A null result comes from a recognized action whose Parse failed, and in that case
            // nothing runs.
            var deepLinkAction = HandleUrl(link);

            deepLinkAction?.Execute();
        }

        public virtual DeepLinkAction HandleUrl(string url)
        {
            url = ReplaceMacro(url);

            // This is outside any try block, so a URL that the Uri constructor rejects throws to
            // the caller.
            Uri uri = new Uri(url);
            string absolutePath = uri.AbsolutePath;
            var paramDict = HttpUtility.ParseQueryString(uri);

            // Fallback for links that cannot be used. It keeps the link after ReplaceMacro, so any
            // placeholder is already replaced when the link is opened externally.
            var deeplinkUnknown = new DeepLinkUnknown(flowNavigationHelper.CommandManager)
            {
                Link = url
            };

            // When app-link data is present, the query parameters come from its target_url, while
            // the path still comes from the incoming link.
            string appLink;
            if (paramDict.TryGetValue("al_applink_data", out appLink))
            {
                try
                {
                    JObject json = JObject.Parse(WebUtility.UrlDecode(appLink));
                    // If target_url is missing, GetValue returns null and Value<string> throws; like
                    // malformed JSON or an invalid target url, that falls back as a failed parse does.
                    string targetUrl = json.GetValue("target_url").Value<string>();

                    if (!string.IsNullOrEmpty(targetUrl))
                    {
                        paramDict = HttpUtility.ParseQueryString(new Uri(targetUrl));
                    }
                }
                catch (Exception)
                {
                    Logs.Error($"DeepLinkAction:Parse failed:{absolutePath}", "sk_ui");
                    return deeplinkUnknown;
                }
            }

            if (string.IsNullOrEmpty(absolutePath))
                return deeplinkUnknown;

            // Example: path /open/artist/42 gives the segments open, artist, 42. Empty pieces from
            // doubled or trailing slashes are dropped.
            string[] segments = absolutePath.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

            if (segments.Length < 2)
                return deeplinkUnknown;

            DeepLinkAction action = null;

            try
            {
                // Starts at index 1, so the first segment is never taken as a keyword. In the
                // example, artist at index 1 matches, and Parse gets artist, 42.
                for (int segmentIndex = 1; segmentIndex < segments.Length; segmentIndex++)
                {
                    action = GetDeepLinkAction(segments[segmentIndex]);
                    if (action != null)
                    {
                        // Take receives exactly the remaining count, so this holds every segment
                        // from the keyword to the end.
                        var newArgs = segments.Skip(segmentIndex).Take(segments.Length - segmentIndex).ToArray();
                        if (!action.Parse(newArgs, paramDict))
                        {
                            // A failed parse returns null rather than the unknown action, so
                            // ExecuteAction opens nothing.
                            return null;
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // An exception from any Parse call also ends in the unknown action.
                Logs.Error($"DeepLinkAction:Parse failed:{absolutePath}", "sk_ui");
                action = null;
            }

            if (action != null)
            {
                // Tracking values are copied only onto a recognized action. The unknown fallback
                // never gets them.
                if (paramDict.TryGetValue("lt", out var lt))
                {
                    action.LogToken = lt;
                }

                if (paramDict.TryGetValue("utm_source", out var utmSource))
                {
                    action.UtmSource = utmSource;
                }
                if (paramDict.TryGetValue("utm_medium", out var utmMedium))
                {
                    action.UtmMedium = utmMedium;
                }
                if (paramDict.TryGetValue("utm_campaign", out var utmCampaign))
                {
                    action.UtmCampaign = utmCampaign;
                }
                if (paramDict.TryGetValue("utm_content", out var utmContent))
                {
                    action.UtmContent = utmContent;
                }
            }

            return action ?? deeplinkUnknown;
        }

        private DeepLinkAction GetDeepLinkAction(string segment)
        {
            // Lower-casing lets keywords match in any letter case. An unknown keyword returns
            // null, so the loop moves on to the next segment.
            switch (segment.ToLower())
            {
                case "genres":
                case "eras":
                case "languages":
                    return new DeepLinkFilteredList(flowNavigationHelper.CommandManager);
                case "artists":
                    return new DeepLinkArtistFilteredList(flowNavigationHelper.CommandManager);
                case "artist":
                    return new DeepLinkArtist(flowNavigationHelper.CommandManager);
                case "song":
                    return new DeepLinkKaraokeSong(flowNavigationHelper.CommandManager, singManager, remoteQuery, requestDefaultValues, uiThread);
                case "subscription":
                    return new DeepLinkSubscription(flowNavigationHelper, account);
                case "party_mix":
                    return new DeepLinkPartyMix(flowNavigationHelper.CommandManager);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Replaces every occurrence of the placeholder, and a null device id removes it.
        /// </summary>
        private string ReplaceMacro(string url)
        {
            return url.Replace("[linkid_value]", deviceId);
        }
    }
}
