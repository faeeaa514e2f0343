/*
 * Shows one party mix under its header and offers to sing all of it. The header and the sing all
 * button are filled only when the model's PartyMix arrives, and the button shows only if the mix
 * has songs. Sing all opens a menu whose three items hand the model's songs to the sing manager:
 * now, last, or after the queue is cleared. PartyMixID goes straight through to the model.
 */
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Menu;
using SyviRen.Core.Model;
using SyviRen.Core.Player;
using SyviRen.Core.Popup;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// A party mix's songs under its header; sing all offers to play the mix now, after the
    /// queue, or in place of the queue.
    /// </summary>
    public class PartyMixController : ListBaseController<PartyMixModel, IPartyMixView>
    {
        /// <summary>
        /// Given to the party mix play menu along with its items and anchor.
        /// </summary>
        private readonly ISongQueue songQueue;

        public PartyMixController(PartyMixModel model, IPartyMixView viewHolder, ListBaseControllerParams constructorParams, ISongQueue songQueue)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_PartyMix";
            this.songQueue = InstanceHolder.Hold(songQueue);
        }

        /// <summary>
        /// Reads and writes the model's PartyMixID; the controller keeps no copy of its own.
        /// </summary>
        public string PartyMixID
        {
            get => Model.PartyMixID;
            set => Model.PartyMixID = value;
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);
            // Each change of the model's PartyMix refreshes the header and the sing all button.
            bindingView.Bind(nameof(PartyMixModel.PartyMix), OnPartyMixReceived);
        }

        protected override void SetupView()
        {
            base.SetupView();
            // Sing all stays hidden until a mix with songs has arrived.
            ViewHolder.SetSingAllVisibility(false);
            ViewHolder.SingAllAction = ShowSingAllMenu;
        }

        private void OnPartyMixReceived()
        {
            // A null mix leaves the header and the button as they are.
            if (Model.PartyMix == null)
            {
                return;
            }

            HeaderComponents.Title = Model.PartyMix.Name;
            ViewHolder.SetHeaderInfo(Model.PartyMix);
            // Example: a mix with 0 songs keeps sing all hidden; a mix with 1 or more songs shows
            // it.
            ViewHolder.SetSingAllVisibility(Model.Songs.Count > 0);
        }

        private void ShowSingAllMenu()
        {
            // Each action reads Model.Songs when its item is tapped, not when the menu is built.
            var items = new List<PopupMenuItem>
            {
                new PopupMenuItem(Strings.SingNow.ToUpper(), () => SingManager.SingSongList(Model.Songs, SongQueueAddType.Now), (int)ContextMenuItemType.PartyMixSingNow),
                new PopupMenuItem(Strings.SingLast.ToUpper(), () => SingManager.SingSongList(Model.Songs, SongQueueAddType.Last), (int)ContextMenuItemType.PartyMixSingLast),
                // Replacing asks to clear the queue first; the mix then plays from its first song.
                new PopupMenuItem(Strings.ClearQueue.ToUpper(),
                    () => SingManager.ClearSongQueue(() => SingManager.SingSongList(Model.Songs, SongQueueAddType.Now)), (int)ContextMenuItemType.PartyMixReplace)
            };
            ContextualMenuHelper.ShowPartyMixPlayMenu(items, ViewHolder.GetSingAllAnchor(), Model.PartyMix, songQueue);
        }
    }
}
