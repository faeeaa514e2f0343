/*
 * Fetches a legal document (privacy policy, terms or FAQ) from the server and exposes it as styled
 * HTML. LoadLegalDocument marks the model Loading at once. It then moves to the UI thread, cancels
 * any earlier request, remembers the document type for Retry and subscribes to the new promise.
 * Either callback injects a style block into the page's head, built from the color and font-size
 * properties, and publishes the result through ContentData. Success sets Done; failure publishes a
 * fixed error page and passes the error to SetErrorStatus.
 */
using System;
using System.Globalization;

using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Logging;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Model
{
	public class LegalDocumentModel : RetryModel
	{
		private const string BACKGROUND_COLOR = "%BG_COLOR%";
		private const string BODY_FONT_SIZE_PX = "%BODY_FONT_SIZE%";
		private const string ERROR_CONTENT = "<!DOCTYPE html><HTML><head><title></title></head><body><p>{0}</p></body></HTML>";
		private const string FONT_COLOR = "%FONT_COLOR%";
		/// <summary>
		/// Template for the injected style block. It begins with its own &lt;head&gt;, so replacing
		/// the page's &lt;head&gt; keeps that tag and puts the styles right after it.
		/// AppendStylesToHead swaps each %NAME% token for the current property value.
		/// </summary>
		private const string HTML_STYLE_DIRECTIVES = "<head><style> body{ background:%BG_COLOR%; color:%FONT_COLOR%; } body,pre{ font:normal %BODY_FONT_SIZE%px helvetica; } pre{ white-space: pre-wrap; /* css-3 */ white-space: -moz-pre-wrap; /* Mozilla, since 1999 */ white-space: -pre-wrap; /* Opera 4-6 */ white-space: -o-pre-wrap; /* Opera 7 */ word-wrap: break-word; /* Internet Explorer 5.5+ */ } h1{ font:bold %TITLE_FONT_SIZE%px helvetica; } h2{ font:bold %SUB_TITLE_FONT_SIZE%px helvetica; }</style>";
		private const string SUB_TITLE_FONT_SIZE_PX = "%SUB_TITLE_FONT_SIZE%";
		private const string TITLE_FONT_SIZE_PX = "%TITLE_FONT_SIZE%";

		private readonly IRemoteQuery remoteQuery;

		private string contentData;
		private LegalDocumentType documentType;
		private Promise<Content, Error> promise;

		public LegalDocumentModel (IUIThreadQueue uiThread, IRemoteQuery remoteQuery) : base (uiThread)
		{
			// These are only defaults. The properties are read when a response arrives, so changes
			// made before then still apply to the page.
			TitleFontSizePx = 16;
			SubtitleFontSizePx = 16;
			BodyFontSizePx = 12;
			FontColor = "#4F4F4F";
			BackgroundColor = "#F2F2F2";
			this.remoteQuery = InstanceHolder.Hold<IRemoteQuery>(remoteQuery);
		}

		public string BackgroundColor { get; set; }

		public int BodyFontSizePx { get; set; }

		public string ContentData
		{
			get
			{
				return contentData;
			}
			private set
			{
				if (value.Equals(contentData))
				{
					return;
				}

				contentData = value;
				NotifyPropertyChanged(nameof(ContentData));
			}
		}

		public string FontColor { get; set; }

		public int SubtitleFontSizePx { get; set; }

		public int TitleFontSizePx { get; set; }

		public virtual void LoadLegalDocument (LegalDocumentType legalDocumentType)
		{
			// Set before the request is posted to the UI thread, so the view shows the loading
			// state immediately.
			Status = LoadingStatus.Loading;

			UIThread.Post(() =>
			{
				// Cancel any request that was waiting when another one is launched
				if (promise != null)
				{
					promise.Cancel();
				}
				// Save the document type in the model
				documentType = legalDocumentType;

				// Launch the request to the server depending of the document to query
				switch (legalDocumentType)
				{
					case LegalDocumentType.PrivacyPolicies:
						promise = remoteQuery.GetPrivacyPolicy();
						break;
					case LegalDocumentType.EULA:
						promise = remoteQuery.GetTermsAndConditions();
						break;
					case LegalDocumentType.FAQ:
						promise = remoteQuery.GetFaq();
						break;
					default:
						break;
				}

				promise.OnThen += OnLegalDocumentLoaded;
				promise.OnOtherwise += OnPromiseError;
			});
		}

		public override void Retry ()
		{
			base.Retry();
			// Requests the same document type again, as stored by the last LoadLegalDocument call.
			LoadLegalDocument(documentType);
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (promise != null)
				{
					promise.Cancel();
				}
			}

			base.Dispose(disposing);
		}

		private string AppendStylesToHead (string html)
		{
			// The leading % of "%TITLE_FONT_SIZE%" keeps it from matching inside
			// "%SUB_TITLE_FONT_SIZE%", so the order of these replacements does not matter.
			string sHTML_STYLE_DIRECTIVES = HTML_STYLE_DIRECTIVES
				.Replace(BACKGROUND_COLOR, BackgroundColor)
				.Replace(FONT_COLOR, FontColor)
				.Replace(BODY_FONT_SIZE_PX, BodyFontSizePx.ToString(CultureInfo.CurrentCulture))
				.Replace(TITLE_FONT_SIZE_PX, TitleFontSizePx.ToString(CultureInfo.CurrentCulture))
				.Replace(SUB_TITLE_FONT_SIZE_PX, SubtitleFontSizePx.ToString(CultureInfo.CurrentCulture));

			// string.Replace swaps every exact, case-sensitive "<head>". A page without that tag
			// is returned with no styles.
			return html.Replace("<head>", sHTML_STYLE_DIRECTIVES);
		}

		private void OnLegalDocumentLoaded (Content content)
		{
			ContentData = AppendStylesToHead(content.Data);

			//Notify listener that we are not loading anymore to dismiss the LoaderWorking view

			Status = LoadingStatus.Done;
		}

		private void OnPromiseError (Error error)
		{
			// The error page has its own <head>, so it gets the same styles as a real document.
			ContentData = AppendStylesToHead(string.Format (CultureInfo.CurrentCulture,
				ERROR_CONTENT, 
				Resources.Strings.ErrorCantConnectToServer));

			SetErrorStatus(error);
		}
	}
}
