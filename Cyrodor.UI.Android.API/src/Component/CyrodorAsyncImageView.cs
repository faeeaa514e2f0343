using Android.Content;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace Cyrodor.UI.Android.API.Component
{
    /// <summary>
    /// Image view of an image element: a new load cancels the one still running.
    /// </summary>
    public class CyrodorAsyncImageView : ImageViewAsync
    {
        private TaskParameter currentTask;

        public CyrodorAsyncImageView(Context context) : base(context)
        {
        }

        public void LoadImage(TaskParameter task)
        {
            CancelImageLoadTask();
            currentTask = task;
            task?.Into(this);
        }

        public void CancelImageLoadTask()
        {
            currentTask?.Cancel();
            currentTask = null;
        }
    }
}
