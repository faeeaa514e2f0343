/*
 * Party mix song list with header info from a KaraokePartyMix, a sing-all action with its own
 * visibility, and the sing-all anchor.
 */
using System;
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Component.ContextualMenu;

namespace SyviRen.UI.Core.API.Controller
{
    public interface IPartyMixView : IListBaseView
    {
        Action SingAllAction { get; set; }
		void SetHeaderInfo(KaraokePartyMix item);
        void SetSingAllVisibility(bool visible);
        IAnchor GetSingAllAnchor();
    }
}
