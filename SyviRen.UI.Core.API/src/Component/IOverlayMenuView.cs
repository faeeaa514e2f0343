/*
 * An overlay menu view with open and closed states that can show, hide or fade out. Actions are
 * registered per OverlayMenuItem, and ChangeButtonsVisibility adjusts entries for guest and
 * subscribed users.
 */
using System;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Component
{
    public enum State
    {
        Open,
        Closed,
    }

    public enum OverlayMenuItem
    {
        About,
        AccountAndSettings,
        CreateAccount,
        ContactUs,
        FAQ,
        LogIn,
        LogOut,
        Subscribe
    }

    public interface IOverlayMenuView
    {
        void CreateView();
        void ChangeState();
        void ShowMenu();
        void HideMenu();
        void FadeMenuOut();
        bool IsShowing();
        void ChangeButtonsVisibility(bool isGuest, bool isSubscribed);
        void AddItemAction(OverlayMenuItem item, Action action);
    }
}
