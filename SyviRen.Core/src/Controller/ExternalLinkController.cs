/*
 * Opens the URL held in Url inside a web view, attaching the injected navigation object before
 * loading. That navigation object is disposed when the controller is disposed.
 */
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller
{
	public class ExternalLinkController : SKController<ExternalLinkModel, IExternalLinkView>
	{
		private IWebViewNavigation webViewNavigation;
		
		public ExternalLinkController(ExternalLinkModel model, IExternalLinkView viewHolder,
			ControllerConstructorParams constructorParams, IWebViewNavigation webViewNavigation)
			: base(model, viewHolder, constructorParams)
		{
			PageID = "Page_Purchase";
			this.webViewNavigation = InstanceHolder.Hold(webViewNavigation);
		}

		/// <summary>
		/// Must be set before SetupView runs, since that is the only place it is loaded.
		/// </summary>
		public string Url { get; set; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				webViewNavigation?.Dispose();
				// Cleared after disposal, so a repeated Dispose finds null and skips the call.
				webViewNavigation = null;
			}
			base.Dispose(disposing);
		}

		protected override void SetupView()
		{
			base.SetupView();

			IWebViewElement webViewElement = ViewHolder.WebView;

			webViewElement.SetWebViewNavigation(webViewNavigation);
			webViewElement.LoadUrl(Url);
		}
	}
}
