// Stand-in for the FFImageLoading scheduled work: the library is not served on NuGet.
namespace FFImageLoading.Work
{
    /// <summary>
    /// State of one image load.
    /// </summary>
    public interface IScheduledWork
    {
        bool IsCancelled { get; }

        bool IsCompleted { get; }

        void Cancel();
    }
}
