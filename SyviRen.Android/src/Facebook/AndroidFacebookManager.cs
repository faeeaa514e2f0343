/*
 * Wraps the Facebook LoginManager behind IFacebookManager. LogIn registers an
 * AndroidFacebookLoginCallback on the main activity's callback manager and then starts a login
 * that asks for the "email" read permission. The callback reports back through Cancel, OnError and
 * OnSuccess. Each outcome goes only to the most recently added delegate, and it is dropped when no
 * delegate is registered.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using AndroidX.Fragment.App;

using Com.Facebook;
using Com.Facebook.Appevents;
using Com.Facebook.Login;

using SyviRen.Core.Facebook;
using Cyrodor.UI.Android.API.Service;
using Android.Content;
using SyviRen.Core.Model.Login;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Android.Facebook
{
	public class AndroidFacebookManager : IFacebookManager
	{
		public AndroidFacebookManager(IActivityService activityService)
		{
			this.activityService = activityService ?? throw new ArgumentNullException(nameof(activityService));
		}

		public void AddLoginDelegate(IFacebookLoginDelegate loginDelegate) =>
			loginDelegates.Add(loginDelegate);

		public void Cancel() =>
			loginDelegates.LastOrDefault()?.OnFacebookLoginCancel();

		public void Dispose() =>
			loginDelegates.Clear();

		public void LogIn()
		{
            var loginManager = LoginManager.Instance;
            // A new callback is registered on every LogIn call, and each one points back at this
            // manager.
            loginManager.RegisterCallback(
				Activity.FacebookCallbackManager,
				new AndroidFacebookLoginCallback { FacebookManager = this });
			LoginManager.Instance.LogInWithReadPermissions(
				Activity,
				new List<string> { "email" });
		}

		public void Logout() =>
			LoginManager.Instance.LogOut();

		public void OnError() =>
			loginDelegates.LastOrDefault()?.OnFacebookAuthenticationError();

		public void OnSuccess(AccessToken accessToken)
		{
			// The token is passed on only if LoginModel.FacebookPermission was granted. Otherwise
			// the delegate's without-email handler is called.
			if (accessToken.Permissions.Contains(LoginModel.FacebookPermission))
			{
				loginDelegates.LastOrDefault()?.OnFacebookLogOn(accessToken.Token);
			}
			else
			{
				loginDelegates.LastOrDefault()?.OnFacebookAuthenticationWithoutEmail();
			}
		}

		public void RemoveLoginDelegate(IFacebookLoginDelegate loginDelegate) =>
			loginDelegates.Remove(loginDelegate);

		/// <summary>
		/// LogIn throws InvalidCastException if the current activity is not a MainActivity.
		/// </summary>
		private MainActivity Activity =>
			(MainActivity)activityService.Activity;

		private readonly IActivityService activityService;

		private readonly List<IFacebookLoginDelegate> loginDelegates =
			new List<IFacebookLoginDelegate>();
	}
}
