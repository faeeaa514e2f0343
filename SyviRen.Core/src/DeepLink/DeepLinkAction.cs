/*
 * Defines the deep link actions that DeepLinkManager builds and runs. Parse receives the path
 * segments starting at the action's own keyword, so segments[0] is the keyword and segments[1] its
 * argument, along with the query parameters. A true result lets the manager copy tracking values
 * onto the action and later call Execute. Execute hands the parsed values to the command manager
 * or, for a song, fetches the song and starts singing it.
 */
using System;
using SyviRen.Core.Navigation;
using SyviRen.Core.Player;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Communication.Galaxie.Model;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Network;
using Communication.Galaxie.Request.Parameters;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.DeepLink
{
    /// <summary>
    /// Base for every action. It holds the required command manager and the tracking values that
    /// the manager sets after a successful parse.
    /// </summary>
    public abstract class DeepLinkAction
    {
        protected DeepLinkAction(ICommandManager commandManager)
        {
            CommandManager = commandManager ?? throw new ArgumentNullException(nameof(commandManager));
        }

        public abstract DeepLinkActionType ActionType { get; }
        protected ICommandManager CommandManager { get; }

        /// <summary>
        /// The manager fills this from the lt query parameter and fills the utm values below from
        /// the parameters of the same name. Each one stays null when its parameter is absent.
        /// </summary>
        public string LogToken { get; set; }
        public string PageTitle { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmContent { get; set; }
        public string UtmMedium { get; set; }
        public string UtmSource { get; set; }

        public abstract void Execute();
        public abstract bool Parse(string[] segments, Dictionary<string, string> paramDict);
    }

    public class DeepLinkArtist : DeepLinkAction
    {
        public DeepLinkArtist(ICommandManager commandManager) : base(commandManager)
        {
        }

        public override DeepLinkActionType ActionType { get; } = DeepLinkActionType.ArtistFilteredList;

        public string ArtistName { get; private set; }
        public string ArtistsID { get; private set; }

        public override void Execute()
        {
            CommandManager.NavigateToArtistBrowse(ArtistsID, ArtistName);
        }

        /// <summary>
        /// Example: segments artist, 42 with name=Some%20Band in the query give ArtistsID 42 and
        /// ArtistName "Some Band". Without an id segment Parse fails. The name is optional and
        /// stays null when it is missing.
        /// </summary>
        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            if (segments.Length <= 1)
                return false;

            ArtistsID = segments[1];

            if (paramDict.TryGetValue("name", out var name))
            {
                ArtistName = WebUtility.UrlDecode(name);
            }

            return true;
        }
    }

    public class DeepLinkArtistFilteredList : DeepLinkAction
    {
        public DeepLinkArtistFilteredList(ICommandManager commandManager) : base(commandManager)
        {
        }

        public override DeepLinkActionType ActionType { get; } = DeepLinkActionType.ArtistFilteredList;

        public string ArtistsGenreID { get; private set; }

        public override void Execute()
        {
            CommandManager.NavigateToArtistFilteredList(ArtistsGenreID);
        }

        /// <summary>
        /// Needs a genre id after the keyword, so with only the keyword Parse fails.
        /// </summary>
        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            if (segments.Length <= 1)
                return false;

            ArtistsGenreID = segments[1];

            return true;
        }
    }

    public class DeepLinkFilteredList : DeepLinkAction
    {
        public DeepLinkFilteredList(ICommandManager commandManager) : base(commandManager)
        {
        }

        public override DeepLinkActionType ActionType { get; } = DeepLinkActionType.FilteredList;

        public string EraFilter { get; private set; }
        public string GenreFilter { get; private set; }
        public string LanguageFilter { get; private set; }

        public override void Execute()
        {
            CommandManager.NavigateToFilteredList(GenreFilter, EraFilter, LanguageFilter);
        }

        /// <summary>
        /// The keyword decides which single filter gets segments[1], and the other two stay null.
        /// For example, genres, rock sets GenreFilter to rock. A keyword other than these three
        /// still returns true, with every filter null.
        /// </summary>
        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            if (segments.Length > 1)
            {
                switch (segments[0])
                {
                    case "genres":
                        GenreFilter = segments[1];
                        break;
                    case "eras":
                        EraFilter = segments[1];
                        break;
                    case "languages":
                        LanguageFilter = segments[1];
                        break;
                }

                return true;
            }
            else
                return false;
        }
    }

    public class DeepLinkKaraokeSong : DeepLinkAction
    {
        private readonly ISingManager singManager;
        private readonly IRemoteQuery remoteQuery;
        private readonly IRequestDefaultValues requestDefaultValues;
        private readonly IUIThreadQueue uiThread;

        public DeepLinkKaraokeSong(ICommandManager commandManager, ISingManager singManager, IRemoteQuery remoteQuery, IRequestDefaultValues requestDefaultValues, IUIThreadQueue uiThread) : base(commandManager)
        {
            this.singManager = singManager ?? throw new ArgumentNullException(nameof(singManager));
            this.remoteQuery = remoteQuery ?? throw new ArgumentNullException(nameof(remoteQuery));
            this.requestDefaultValues = requestDefaultValues ?? throw new ArgumentNullException(nameof(requestDefaultValues));
            this.uiThread = uiThread ?? throw new ArgumentNullException(nameof(uiThread));
        }

        public override DeepLinkActionType ActionType => DeepLinkActionType.KaraokeSong;

        public string Id { get; protected set; }

        /// <summary>
        /// Requests the single song by Id. When the result arrives, the first song, if there is
        /// one, goes to singManager through the UI thread queue. An empty result does nothing, and
        /// the method returns nothing that a caller could wait on.
        /// </summary>
        public override void Execute()
        {
            remoteQuery.KaraokeGet(new List<string>() {Id}, requestDefaultValues.DefaultKaraokeSongOption)
                .OnThen += list =>
                {
                    var song = list.KaraokeSongs.FirstOrDefault();
                    if (song != null)
                    {
                        // Posting runs SingNow from the UI thread queue rather than directly
                        // inside the result callback.
                        uiThread.Post(() =>
                        {
                            singManager.SingNow(song);
                        });
                    }  
                };
        }

        /// <summary>
        /// Always succeeds. Without an id segment, Id stays null and Execute still sends the
        /// request with it.
        /// </summary>
        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            if (segments.Length > 1)
                Id = segments[1];

            return true;
        }
    }
}
