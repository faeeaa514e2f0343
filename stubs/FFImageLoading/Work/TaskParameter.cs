// Stand-in for the FFImageLoading load task: the library is not served on NuGet.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FFImageLoading.Work
{
    /// <summary>
    /// Describes one image load (path, transformations, fade) and the callbacks run when it ends.
    /// Preload runs the load; the callbacks get its outcome.
    /// </summary>
    public class TaskParameter : IScheduledWork
    {
        private readonly List<ITransformation> transformations = new List<ITransformation>();
        private readonly List<Action> onSuccess = new List<Action>();
        private readonly List<Action<Exception>> onError = new List<Action<Exception>>();
        private readonly List<Action<IScheduledWork>> onFinish = new List<Action<IScheduledWork>>();

        public TaskParameter(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public IReadOnlyList<ITransformation> Transformations => transformations;

        public bool FadeAnimationEnabled { get; private set; }

        public bool FadeAnimationForCachedImages { get; private set; }

        public int FadeAnimationDuration { get; private set; }

        public byte[] Data { get; private set; }

        public bool IsCancelled { get; private set; }

        public bool IsCompleted { get; private set; }

        public TaskParameter Transform(ITransformation transformation)
        {
            transformations.Add(transformation);
            return this;
        }

        public TaskParameter FadeAnimation(bool enabled, bool enabledForCachedImages, int duration)
        {
            FadeAnimationEnabled = enabled;
            FadeAnimationForCachedImages = enabledForCachedImages;
            FadeAnimationDuration = duration;
            return this;
        }

        public TaskParameter Success(Action action)
        {
            onSuccess.Add(action);
            return this;
        }

        public TaskParameter Error(Action<Exception> action)
        {
            onError.Add(action);
            return this;
        }

        public TaskParameter Finish(Action<IScheduledWork> action)
        {
            onFinish.Add(action);
            return this;
        }

        public void Cancel()
        {
            IsCancelled = true;
        }

        /// <summary>
        /// Starts the load in the background and returns at once.
        /// </summary>
        public IScheduledWork Preload()
        {
            _ = RunAsync();
            return this;
        }

        /// <summary>
        /// Loads the image, then runs the success or error callbacks and the finish callbacks.
        /// </summary>
        public async Task RunAsync()
        {
            try
            {
                var data = await ImageService.Instance.ReadAsync(Path).ConfigureAwait(false);
                if (!IsCancelled)
                {
                    Data = data;
                    IsCompleted = true;
                    onSuccess.ForEach(action => action());
                }
            }
            catch (Exception exception)
            {
                IsCompleted = true;
                onError.ForEach(action => action(exception));
            }

            onFinish.ForEach(action => action(this));
        }
    }
}
