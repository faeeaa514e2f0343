/*
 * Holds four settable values: time elapsed since first launch, and counts of launches, points and
 * attempts; it has no logic.
 */
using System;

namespace Cyrodor.UI.Core.API.Rating
{
    public class AppRatingCallbackInfo
    {
        public AppRatingCallbackInfo()
        {
        }
        public TimeSpan ElapsedSinceFirstLaunch { get; set; }
        public int NumberOfLaunches { get; set; }
        public int NumberOfPoints { get; set; }
        public int NumberOfAttempts { get; set; }
    }
}
