/*
 * Platform hook that reports availability and launches the app review prompt.
 */
namespace Cyrodor.UI.Core.API.Rating
{
    public interface IAppRatingImplementer
    {
        bool IsEnabled { get; }

        void LaunchAppReview();
    }
}
