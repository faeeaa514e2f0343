using Cyrodor.UI.Core.API.Rating;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Core.Setup
{
    /// <summary>
    /// The app's UI root, initialized once the container is set up.
    /// </summary>
    public class SKUI
    {
        private bool initialized;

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
        }
    }
}
