/*
 * Declares an overlay menu view: menu items bound to actions, an open or closed state, button
 * visibility set from guest and subscription status, and calls to create, show, hide, fade and
 * change the menu's state.
 */
using System;
using SyviRen.Core.Accounts;

namespace SyviRen.Core.Component
{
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

	/// <summary>
	/// State of Menu
	/// </summary>
	public enum State
	{
		Open,
		Closed
	}

	/// <summary>
	/// Overlay menu view.
	/// </summary>
	public interface IOverlayMenuView
	{
		void AddItemAction (OverlayMenuItem item, Action action);

		void ChangeButtonsVisibility (bool isGuest, bool isSubscribed);

		void ChangeState ();

		void CreateView ();

		void FadeMenuOut ();

		void HideMenu ();

		bool IsShowing ();

		void ShowMenu ();
	}
}
