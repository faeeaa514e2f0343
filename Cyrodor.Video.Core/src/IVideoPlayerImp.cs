/*
 * Splits playback into a native implementation and a callback interface. The implementation
 * reports asset events to whatever object is assigned to its StateChangeDelegate property.
 */
namespace Cyrodor.Video.Core
{
    public interface IVideoPlayerStateChangeDelegate
    {
        void OnAssetReady();
        void OnAssetBuffering();
        void OnAssetError();
        /// <summary>
        /// Of these callbacks, only the duration and play-rate changes carry a value.
        /// </summary>
        void OnAssetDurationChange(long duration);
        void OnAssetPlayrateChange(float playrate);
        void OnAssetEnded();
        void OnAssetCleared();


    }

    public interface IVideoPlayerImp
    {
        IVideoPlayerStateChangeDelegate StateChangeDelegate {get;set;}
        long CurrentTime { get; }
        long DownloadCurrentTime { get; }
        bool IsExternalPlaybackActive { get;}
        /// <summary>
        /// AllowExternalPlayback is settable, while IsExternalPlaybackActive can only be read.
        /// </summary>
        bool AllowExternalPlayback {get;set;}
        void EnableVideoRendering(bool enable);
        /// <summary>
        /// A bundled resource is loaded by name and file type, and a remote asset is loaded through
        /// LoadUrlAsset.
        /// </summary>
        void LoadLocalAsset(string resourceName, string fileType);
        void LoadUrlAsset(string url);
        void Dispose();
        void Play();
        void Pause();
        void SeekTo(long miliseconds);
        void CancelPendingSeeks();
        void CleanCurrentItem();

    }
}
