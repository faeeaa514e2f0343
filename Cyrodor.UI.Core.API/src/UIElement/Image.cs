/*
 * Builds an image load request for a resource name or URL and collects transformations, fade
 * settings and a finish callback on a lazily created FFImageLoading task. It then pushes that task
 * into an IImageElement through a platform implementor. Each Into call returns a
 * Task<ResolvedState>, and a newer Into call resolves the previous one as Cancelled. The fluent
 * methods return the same instance, so settings chain before Into. The transformation list and the
 * fade duration are also kept, so Clone can replay them onto a fresh task.
 */
using FFImageLoading;
using FFImageLoading.Work;
using Cyrodor.UI.Core.API.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.UIElement
{
    public class Image
    {
        /// <summary>
        /// Created on first use from resourcePath and then cached, so every Transform and
        /// FadeAnimation call configures the same task that Into later hands to the implementor.
        /// </summary>
        private TaskParameter CurrentTask => this.currentTask = this.currentTask ?? ImageService.Instance.LoadUrl(this.resourcePath);

        /// <summary>
        /// Resolved once for the whole type when the class is first used, so all instances share
        /// one implementor.
        /// </summary>
        private static IImageImplementor ImageImp { get; } = ServiceLocator.GetService<IImageImplementor>();

        /// <summary>
        /// Kept beside the task so Clone can reapply the same transforms, including Blur ones, in
        /// their original order.
        /// </summary>
        private readonly List<ITransformation> transformations = new List<ITransformation>();

        private TaskParameter currentTask;

        private int fadeInDuration;

        private bool keepPrevious;

        private bool loadAsync;

        private Action<bool> onLoadFinishedAction;

        private string resourcePath;

        private TaskCompletionSource<ResolvedState> tcs;

        public static Image FromResource(string resourceName)
        {
            return new Image
            {
                resourcePath = resourceName,
                loadAsync = false
            };
        }

        public static Image FromUrl(string url)
        {
            var image = new Image
            {
                resourcePath = url,
                loadAsync = true
            };

            ImageService.Instance.LoadUrl(url).Preload();

            return image;
        }

        public Image AddTransform(ITransformation transform)
        {
            this.transformations.Add(transform);

            this.CurrentTask.Transform(transform);

            return this;
        }

        public Image Blur(int blurRadius)
        {
            var blurTransform = ImageImp.Blur(blurRadius);
            this.transformations.Add(blurTransform);
            this.CurrentTask.Transform(blurTransform);

            return this;
        }

        public Image Clone()
        {
            var image = FromUrl(this.resourcePath);
            image.loadAsync = this.loadAsync;
            image.onLoadFinishedAction = this.onLoadFinishedAction;
            image.keepPrevious = this.keepPrevious;

            foreach (var transformation in this.transformations)
            {
                image.AddTransform(transformation);
            }

            if (this.fadeInDuration > 0)
            {
                image.FadeIn(this.fadeInDuration);
            }

            return image;
        }

        public Image FadeIn(int duration)
        {
            this.fadeInDuration = duration;
            this.CurrentTask.FadeAnimation(true, true, duration);

            return this;
        }

        public Task<ResolvedState> Into(IImageElement imageElement)
        {
            // Only one pending result is kept per instance, so an earlier caller still waiting
            // receives Cancelled; TrySetResult does nothing if that task has already completed.
            this.tcs?.TrySetResult(ResolvedState.Cancelled);
            this.tcs = new TaskCompletionSource<ResolvedState>();

            if (imageElement != null)
            {
                if (!this.keepPrevious)
                {
                    ImageImp.RemovePrevious(imageElement);
                }

                // KeepPrevious applies to a single Into call, so the next call removes the
                // previous image again unless KeepPrevious is set anew.
                this.keepPrevious = false;

                this.CurrentTask
                    .Success(() => { this.tcs.TrySetResult(ResolvedState.Success); })
                    .Error(e => { this.tcs.TrySetResult(ResolvedState.NetworkError); })
                    .Finish(scheduledWork =>
                    {
                        // TrySetResult keeps the first result, so a Success or Error already set
                        // wins; here a cancelled unfinished load becomes Cancelled, while a
                        // cancelled but completed one becomes NetworkError, which makes
                        // ImageElement retry.
                        if (scheduledWork.IsCancelled && !scheduledWork.IsCompleted)
                        {
                            this.tcs.TrySetResult(ResolvedState.Cancelled);
                        }
                        else if (scheduledWork.IsCancelled && scheduledWork.IsCompleted)
                        {
                            this.tcs.TrySetResult(ResolvedState.NetworkError);
                        }

                        // Reports true only for a completed, uncancelled load.
                        this.onLoadFinishedAction?.Invoke(scheduledWork.IsCompleted && !scheduledWork.IsCancelled);
                    });

                if (this.loadAsync)
                {
                    ImageImp.IntoAsync(imageElement, this.CurrentTask);
                }
                else
                {
                    // Non-URL resources bypass the task and are set directly by path, so success
                    // is reported at once without waiting on any callback.
                    ImageImp.Into(imageElement, this.resourcePath);
                    this.tcs.TrySetResult(ResolvedState.Success);
                    this.onLoadFinishedAction?.Invoke(true);
                }
            }
            else
            {
                this.tcs.TrySetResult(ResolvedState.Cancelled);
            }

            return this.tcs.Task;
        }

        public Image KeepPrevious(bool keep)
        {
            this.keepPrevious = keep;

            return this;
        }

        public Image OnLoadFinished(Action<bool> action)
        {
            this.onLoadFinishedAction = action;

            return this;
        }

        public void RemoveFrom(IImageElement imageElement)
        {
            ImageImp.RemoveFrom(imageElement);
        }
    }
}
