/*
 * Pauses whatever player is set when the route detector reports that the output became noisy;
 * other route changes are ignored, and a null player is skipped.
 */
using System;
using Cyrodor.Audio.Core.Route;

namespace SyviRen.Core.Player
{
    /// <summary>
    /// Pauses the current player when the audio output becomes noisy, e.g. headphones unplugged.
    /// </summary>
    public class PlayerOnRouteChangedBehavior : IDisposable
    {
        private readonly IRouteChangeDetector routeChangeDetector;

        public PlayerOnRouteChangedBehavior(IRouteChangeDetector routeChangeDetector)
        {
            this.routeChangeDetector = routeChangeDetector;
            this.routeChangeDetector.MediaRouteChanged += OnMediaRouteChanged;
            // The handler is attached before detection is switched on, so the first reports after
            // enabling reach it.
            this.routeChangeDetector.Enabled = true;
        }

        public IPlayer Player { get; set; }

        public void Dispose()
        {
            routeChangeDetector.MediaRouteChanged -= OnMediaRouteChanged;
        }

        private void OnMediaRouteChanged(RouteChangeType type)
        {
            if (type == RouteChangeType.BecameNoisy)
            {
                Player?.Pause();
            }
        }
    }
}
