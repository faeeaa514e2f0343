/*
 * Displays an Image inside this element and retries network failures. Assigning Image resets the
 * retry state, calls Image.Into with this element and watches the returned result. On
 * NetworkError, the retry callback reloads a clone of the image, up to MAX_RETRY times. Content
 * mode and clearing the view go through a platform implementor fetched from the service locator.
 */
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Retry;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using System;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class ImageElement : UIElement, IImageElement
    {
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();

        private const int MAX_RETRY = 5;

        private readonly IImageElementImplementor imageElementImp;

        private ContentMode contentMode;

        /// <summary>
        /// Counts network failures since the last Image assignment; the retry path writes the image
        /// field directly, so this count is not reset between retries.
        /// </summary>
        private int errorCount;

        private Image image;

        private NetworkRetryCallback retryManager;

        public ImageElement()
            : base( typeof(IUIElementStyleImplementor), Style)
        {
            this.imageElementImp = ServiceLocator.GetService<IImageElementImplementor>();
        }

        public ImageElement(IUIElementStyleProxy style)
            : base(typeof(IUIElementStyleImplementor), style)
        {
            this.imageElementImp = ServiceLocator.GetService<IImageElementImplementor>();
        }

        public ContentMode ContentMode
        {
            get => this.contentMode;

            set
            {
                this.contentMode = value;
                this.imageElementImp.SetContentMode(this, this.contentMode);
            }
        }

        public Image Image
        {
            get => this.image;

            set
            {
                // A new image starts with a fresh retry budget and cancels any retry still pending
                // for the old one.
                this.errorCount = 0;
                this.retryManager?.CancelRetry();
                this.retryManager?.ResetDelay();

                this.image = value;

                if (this.image != null)
                {
                    this.ImageLoadingChecker(this.image.Into(this));
                }
                else
                {
                    this.imageElementImp.EmptyImageView(this);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.image?.RemoveFrom(this);
                this.image = null;
            }

            base.Dispose(disposing);
        }

        private NetworkRetryCallback RetryManager
        {
            get { return this.retryManager ?? (this.retryManager = ServiceLocator.GetService<NetworkRetryCallback>()); }
        }

        private async void ImageLoadingChecker(System.Threading.Tasks.Task<ResolvedState> task)
        {
            try
            {
                var checkErrorState = await task;
                if (checkErrorState == ResolvedState.NetworkError)
                {
                    // Post-increment means failures with counts 0 to 4 retry, so after the first
                    // attempt at most five retries run and the sixth failure stops.
                    if (this.errorCount++ < MAX_RETRY)
                    {
                        RetryManager.StartRetry(() =>
                        {
                            if (this.image != null)
                            {
                                // The clone gets a new load task with the same transforms and
                                // fade; a null image means it was cleared or disposed in the
                                // meantime, so nothing is reloaded.
                                this.image = this.image.Clone();
                                this.ImageLoadingChecker(this.image.Into(this));
                            }
                        });
                    }
                }
            }
            catch (Exception e)
            {
                Logs.Warning($"ImageElement Loading image:{e.Message}", "cyrodor_ui_core");
            }
        }
    }
}
