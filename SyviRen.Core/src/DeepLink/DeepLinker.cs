/*
 * Holds at most one pending deep-link action parsed from a URL and runs it only after
 * InitCompleted has marked the linker ready. A link analyzed earlier is kept until then, and a
 * newer link overwrites it. Readiness is cleared by Reset, by disposal, or when the account's
 * LogOnType changes to None.
 */
using System;
using System.ComponentModel;
using Communication.Galaxie;
using SyviRen.Core.Accounts;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.DeepLink
{
	/// <summary>
	/// Responsable to handle DeepLink requests.
	/// </summary>
	public class DeepLinker : IDeepLinker, IDisposable
	{
		private readonly IAccount account;
		private readonly IDeepLinkManager deepLinkManager;
		private readonly InstanceHolder instanceHolder;
		private DeepLinkAction deepLinkAction;
		private bool isReadyToExecute;

		public DeepLinker(IDeepLinkManager deepLinkManager, IAccount account)
		{
			this.instanceHolder = new InstanceHolder();
			this.account = this.instanceHolder.Hold(account);
			this.deepLinkManager = this.instanceHolder.Hold(deepLinkManager);
			this.account.PropertyChanged += this.AccountOnPropertyChanged;
		}

		/// <summary>
		/// Analyzes the URL and store an action if deepLink is identified.
		/// </summary>
		/// <param name="link">The link.</param>
		public void AnalyzeDeepLinkAction(string link)
		{
			try
			{
				this.deepLinkAction = this.deepLinkManager.HandleUrl(link);
			}
			catch (Exception exception)
			{
				// On failure the previously stored action is left untouched.
				Logs.Error("ExecuteDeepLinkAction failed. link is invalid: " + exception, "sk_ui");
			}

			// This still runs after a failed parse, so an older pending action may execute here.
			this.ExecuteDeepLinkAction();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void InitCompleted()
		{
			this.isReadyToExecute = true;

			this.ExecuteDeepLinkAction();
		}

		public void Reset()
		{
			this.isReadyToExecute = false;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.account.PropertyChanged -= this.AccountOnPropertyChanged;
				this.Reset();
				this.instanceHolder.Dispose();
			}
		}

		private void AccountOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Readiness is cleared but the pending action is kept, so it runs after the next
			// InitCompleted.
			if (string.Equals(e.PropertyName, "LogOnType") && this.account.LogOnType == LogOnType.None)
			{
				this.Reset();
			}
		}

		private void ExecuteDeepLinkAction()
		{
			if (this.deepLinkAction != null && this.isReadyToExecute)
			{
				this.deepLinkAction.Execute();
				// Cleared after running so later calls don't repeat the action.
				this.deepLinkAction = null;
			}
		}
	}
}
