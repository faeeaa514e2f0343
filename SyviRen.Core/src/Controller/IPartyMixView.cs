/*
 * Extends the list base view for a party mix. The controller sets header info from a
 * KaraokePartyMix, toggles and anchors the sing-all control, and assigns the action it runs.
 */
using System;
using System.Runtime.CompilerServices;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
    public interface IPartyMixView : IListBaseView
    {
        Action SingAllAction { get; set; }

        IAnchor GetSingAllAnchor();
        void SetHeaderInfo(KaraokePartyMix item);
        void SetSingAllVisibility(bool visible);
    }
}
