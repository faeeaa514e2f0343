/*
 * Loads one of three remote HTML documents (privacy policy, terms, FAQ) and exposes it as styled
 * HTML through ContentData. LoadLegalDocument records the requested type, cancels any earlier
 * request and starts a new one on the UI thread. The success handler and the error handler both
 * pass their HTML through AppendStylesToHead, which puts the current colour and font-size
 * properties into a style block. The stored type lets Retry repeat the same request, and Dispose
 * cancels whatever request is still open.
 */
using System;
using System.Globalization;
using System.Text;

using Communication.Galaxie.Model;

using SyviRen.Core.API;
using SyviRen.UI.Core.Implementation.Model;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.Model
{
    ///<summary>
    /// Model for the Legal Documents (Legal and FAQ)
    ///</summary>
    public class LegalDocumentModel : RetryModel
    {
        #region Constants

        /// <summary>
        /// Placeholder tokens are replaced in HTML_STYLE_DIRECTIVES; none is a substring of another
        /// (the leading % keeps %TITLE_FONT_SIZE% from matching inside %SUB_TITLE_FONT_SIZE%), so
        /// the replacement order does not matter.
        /// </summary>
        private const string BACKGROUND_COLOR = "%BG_COLOR%";
        private const string BODY_FONT_SIZE_PX = "%BODY_FONT_SIZE%";
        /// <summary>
        /// Fallback page shown when loading fails; {0} receives the localized error text, and its
        /// lowercase &lt;head&gt; lets the styles be injected like any loaded page.
        /// </summary>
        private const string ERROR_CONTENT = "<!DOCTYPE html><HTML><head><title></title></head><body><p>{0}</p></body></HTML>";
        private const string FONT_COLOR = "%FONT_COLOR%";
        /// <summary>
        /// Replaces the document's opening &lt;head&gt; tag, so it starts with &lt;head&gt; itself
        /// and leaves the original head contents after the style block.
        /// </summary>
        private const string HTML_STYLE_DIRECTIVES = "<head><style> body{ background:%BG_COLOR%; color:%FONT_COLOR%; } body,pre{ font:normal %BODY_FONT_SIZE%px helvetica; } pre{ white-space: pre-wrap; /* css-3 */ white-space: -moz-pre-wrap; /* Mozilla, since 1999 */ white-space: -pre-wrap; /* Opera 4-6 */ white-space: -o-pre-wrap; /* Opera 7 */ word-wrap: break-word; /* Internet Explorer 5.5+ */ } h1{ font:bold %TITLE_FONT_SIZE%px helvetica; } h2{ font:bold %SUB_TITLE_FONT_SIZE%px helvetica; }</style>";
        private const string SUB_TITLE_FONT_SIZE_PX = "%SUB_TITLE_FONT_SIZE%";
        private const string TITLE_FONT_SIZE_PX = "%TITLE_FONT_SIZE%";

        #endregion

        #region Properties

        private readonly IRemoteQuery remoteQuery;

        private string contentData;

        private LegalDocumentType documentType;

        private Promise<Content, Error> promise;

        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set the background color (in UI units).
        /// </summary>
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Get or set the body font size in pixels.
        /// </summary>
        public int BodyFontSizePx { get; set; }

        public string ContentData
        {
            get => this.contentData;
            private set
            {
                // Strings compare by value, so setting identical HTML again raises no change
                // notification.
                if (value.Equals(this.contentData))
                {
                    return;
                }

                this.contentData = value;
                this.NotifyPropertyChanged(nameof(this.ContentData));
            }
        }

        /// <summary>
        /// Get or set the font color (in UI units).
        /// </summary>
        public string FontColor { get; set; }

        /// <summary>
        /// Get or set the subtitle font size in pixels.
        /// </summary>
        public int SubtitleFontSizePx { get; set; }

        /// <summary>
        /// Get or set the title font size in pixels.
        /// </summary>
        public int TitleFontSizePx { get; set; }

        #endregion

        #region Construction

        public LegalDocumentModel(
            IUIThreadQueue uiThread,
            IRemoteQuery remoteQuery) : base(uiThread)
        {
            // Defaults used until a caller overrides them before loading; with these, the body
            // rule becomes "font:normal 12px helvetica".
            this.TitleFontSizePx = 16;
            this.SubtitleFontSizePx = 16;
            this.BodyFontSizePx = 12;
            this.FontColor = "#4F4F4F";
            this.BackgroundColor = "#F2F2F2";

            this.remoteQuery = this.InstanceHolder.Hold(remoteQuery);
        }
        #endregion

        #region Public methods / Interface

        /// <summary>
        /// Performs load for the remote Legal Document link
        /// </summary>
        ///<param name="legalDocumentType">Wich type of Legal Document is this.</param>
        public virtual void LoadLegalDocument(LegalDocumentType legalDocumentType)
        {
            // Set at once on the calling thread so the view shows loading before the posted
            // request runs.
            this.Status = LoadingStatus.Loading;

            this.UIThread.Post(() => {
                // Cancelling the earlier promise keeps a late answer for a previous document type
                // from overwriting the new content.
                this.promise?.Cancel();
                // Stored so Retry can reload the same document.
                this.documentType = legalDocumentType;

                switch (legalDocumentType)
                {
                    case LegalDocumentType.PrivacyPolicies:
                        this.promise = this.remoteQuery.GetPrivacyPolicy();
                        break;

                    case LegalDocumentType.EULA:
                        this.promise = this.remoteQuery.GetTermsAndConditions();
                        break;

                    case LegalDocumentType.FAQ:
                        this.promise = this.remoteQuery.GetFaq();
                        break;
                }

                this.promise.OnThen += this.OnLegalDocumentLoaded;
                this.promise.OnOtherwise += this.OnPromiseError;
            });
        }

        /// <summary>
        /// Resets base retry state, then reissues the request for the last requested document type.
        /// </summary>
        public override void Retry()
        {
            base.Retry();
            this.LoadLegalDocument(this.documentType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.promise?.Cancel();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private string AppendStylesToHead(string html)
        {
            var htmlStyleDirectives = new StringBuilder(
                HTML_STYLE_DIRECTIVES.Replace(
                    BACKGROUND_COLOR,
                    this.BackgroundColor).Replace(
                    FONT_COLOR,
                    this.FontColor).Replace(
                    BODY_FONT_SIZE_PX,
                    this.BodyFontSizePx.ToString(CultureInfo.CurrentCulture)).Replace(
                    TITLE_FONT_SIZE_PX,
                    this.TitleFontSizePx.ToString(CultureInfo.CurrentCulture)).Replace(
                    SUB_TITLE_FONT_SIZE_PX,
                    this.SubtitleFontSizePx.ToString(CultureInfo.CurrentCulture)));

            // Only the exact lowercase "<head>" is matched, and every occurrence is replaced; HTML
            // without it comes back unstyled.
            return html.Replace("<head>", htmlStyleDirectives.ToString());
        }

        private void OnLegalDocumentLoaded(Content content)
        {
            this.ContentData = this.AppendStylesToHead(content.Data);
            this.Status = LoadingStatus.Done;
        }

        private void OnPromiseError(Error error)
        {
            // The error page goes through the same styling as a loaded document before the error
            // status is set.
            this.ContentData = this.AppendStylesToHead(string.Format(CultureInfo.CurrentCulture, ERROR_CONTENT, Strings.ErrorCantConnectToServer));
            this.SetErrorStatus(error);
        }
        #endregion
    }
}
