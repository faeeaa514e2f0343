/*
 * Declares the player states and the player contract. IVideoPlayer extends INotifyPropertyChanged
 * for change notification and exposes its lower-level IVideoPlayerImp through NativePlayer.
 */
using System.ComponentModel;
namespace Cyrodor.Video.Core
{
    public enum PlayerState
    {
        Empty,
        Error,
        Playing,
        Buffering,
        Paused,
        Loading,
        Loaded,
        Seeking,
        SeekCompleted,
        Ended
    }

    public interface IVideoPlayer : INotifyPropertyChanged
    {
        /// <summary>
        /// State can be set as well as read, so callers may assign it directly.
        /// </summary>
        PlayerState State{get;set;}
        bool CanRenderOnScreen{get;set;}
        bool IsPaused{get;}
        long TotalTime{get;}
        long CurrentTime{get;}
        long DownloadCurrentTime{get;}
        bool IsExternalPlaybackActive {get; }
        string Url{get;}
        IVideoPlayerImp NativePlayer {get;}
        void Dispose();
        /// <summary>
        /// playWhenReady is chosen for each load, and startPosition may be omitted, which gives
        /// null.
        /// </summary>
        void LoadVideo(string videoUrl,bool playWhenReady,long? startPosition = null);
        void Play();
        void Pause();
        void SeekTo(long miliseconds);
        void SeekStart();
        void SeekEnd();

    }
}
