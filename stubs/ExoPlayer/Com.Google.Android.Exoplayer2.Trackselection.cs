// Stand-in for ExoPlayer (Com.Google.Android.Exoplayer2.Trackselection): no media decoding here, so there are
// no tracks to choose; the selector keeps the renderers it was told to disable.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public interface ITrackSelection : IJavaObject { }

    public interface ITrackSelectionFactory : IJavaObject { }

    public class TrackSelectionArray : Java.Lang.Object { }

    public abstract class TrackSelector : Java.Lang.Object { }

    public class AdaptiveTrackSelection : Java.Lang.Object, ITrackSelection
    {
        public class Factory : Java.Lang.Object, ITrackSelectionFactory { }
    }

    public class DefaultTrackSelector : TrackSelector
    {
        public DefaultTrackSelector(Context context) { }
        /// <summary>
        /// The factory is ignored, as no tracks are chosen here; the library uses it to build the
        /// selection for each renderer.
        /// </summary>
        public DefaultTrackSelector(Context context, ITrackSelectionFactory trackSelectionFactory) { }

        internal ISet<int> DisabledRenderers { get; private set; } = new HashSet<int>();

        public void SetParameters(ParametersBuilder parametersBuilder) => DisabledRenderers = new HashSet<int>(parametersBuilder.DisabledRenderers);

        public class ParametersBuilder : Java.Lang.Object
        {
            internal readonly HashSet<int> DisabledRenderers = new HashSet<int>();

            public ParametersBuilder(Context context) { }

            public ParametersBuilder SetRendererDisabled(int rendererIndex, bool disabled)
            {
                if (disabled) DisabledRenderers.Add(rendererIndex);
                else DisabledRenderers.Remove(rendererIndex);
                return this;
            }
        }
    }
}
