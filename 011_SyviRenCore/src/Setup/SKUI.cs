using Communication.Galaxie;
using SyviRen.Core.Errors;
using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Setup
{
    /// <summary>
    /// The app's UI root, initialized once the container is set up: errors that the
    /// communication layer reports outside any screen's request are shown to the user.
    /// </summary>
    public class SKUI
    {
        private readonly IAlertMessage alertMessage;
        private readonly IErrorNotifier errorNotifier;
        private readonly IUIThreadQueue uiThread;
        private bool initialized;

        public SKUI(IErrorNotifier errorNotifier, IAlertMessage alertMessage, IUIThreadQueue uiThread)
        {
            this.errorNotifier = errorNotifier;
            this.alertMessage = alertMessage;
            this.uiThread = uiThread;
        }

        public IContainer Container { get; private set; }

        public void Initialize(IContainer container)
        {
            Container = container;
            if (initialized)
            {
                return;
            }

            initialized = true;
            // The rating service takes the registered settings before any launch or points are
            // counted; the app has no feedback action, so the prompt goes straight to the review.
            var ratingSettings = container.GetService<AppRatingSettings>();
            ratingSettings.PromptForFeedback = false;
            container.GetService<IAppRatingService>().Initialize(ratingSettings);
            // Errors may come from any thread; dialogs are shown on the UI thread.
            errorNotifier.OnError += error => uiThread.Post(() => alertMessage.Display(error));
        }
    }
}
