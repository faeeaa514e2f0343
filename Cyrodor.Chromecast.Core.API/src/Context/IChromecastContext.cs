using System;
using System.Threading.Tasks;
using Cyrodor.Chromecast.Core.API.Constants;
using Cyrodor.Chromecast.Core.API.Model;
using Cyrodor.Chromecast.Core.API.View;

namespace Cyrodor.Chromecast.Core.API.Context {
    /// <summary>
    /// One session at a time: the playback calls act on the current session, and the events report
    /// changes in its state.
    /// </summary>
    public interface IChromecastContext {
        /// <summary>
        /// The cast state of the context.
        /// </summary>
        CastState CastState { get; }

        /// <summary>
        /// Used to add a cast device button to an activity. When pressed this button will
        /// launch the MediaRouteDialogFragment.
        /// </summary>
        /// <returns>A CastButton.</returns>
        IChromecastButton CreateChromecastButton();

        /// <summary>
        /// Gets the current playback time of the active media stream. If there is no media active in this
        /// session, this will return 0.
        /// </summary>
        long CurrentTime { get; }

        /// <summary>
        /// The information about the playback of the current media, or <c>null</c> when there is no active media session.
        /// </summary>
        IMediaStatusInfo CurrentMediaStatusInfo { get; }

        /// <summary>
        /// Gets the total playback time of the active media stream. If there is no media active in this session, 
        /// this will return 0.
        /// </summary>
        long TotalTime { get; }

        /// <summary>
        /// Application ID, must be setup in Chromecast configuration. 
        /// By default, when the context is created, appId is set to be the default media receiver application constant.
        /// </summary>
        string AppId { get; set; }

        /// <summary>
        /// App namespace that is to be created and used for sending messages to and from the web app running on the receiver.
        /// </summary>
        string CommunicationNamespace { get; set; }
        
        /// <summary>
        /// Period in ms that is used as the update rate (in milliseconds) for the media playback update from the session’s
        /// remote media client. The default update rate is <see cref="ChromecastConstants.MEDIA_PROGRESS_UPDATE_PERIOD_MS"/> ms.
        /// A value of zero indicates that updates should happen at the default rate.
        /// </summary>
        long MediaProgressUpdatePeriod { get; set; }

        /// <summary>
        /// Ends the session and disconnect from the remote device.
        /// </summary>
        /// <param name="killReceiverApp">If <code>true</code>, will stop the receiver app as part of disconnecting.
        /// If <code>false</code>, will only disconnect the sender and let the receiver app continue playing.</param>
        void Disconnect(bool killReceiverApp);

        /// <summary>
        /// Asynchronously loads and optionally plays content identified by a {@link MediaMetadata} object.
        /// </summary>
        /// <param name="mediaData">The media to load.</param>
        void LoadMedia(IMediaData mediaData);

        /// <summary>
        /// Asynchronously loads and optionally plays content identified by a {@link MediaMetadata} object.
        /// </summary>
        /// <param name="mediaData">The media to load.</param>
        Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData);

        /// <summary>
        /// Asynchronously loads and optionally plays content identified by a {@link MediaMetadata} object, with a specific
        /// starting playback position.
        /// </summary>
        /// <param name="mediaData">The media to load.</param>
        /// <param name="loadMediaOptions">The load media options. If <code>null</code>, then default values will be used.</param>
        void LoadMedia(IMediaData mediaData, LoadMediaOptions loadMediaOptions);

        /// <summary>
        /// Asynchronously loads and optionally plays content identified by a {@link MediaMetadata} object, with a specific
        /// starting playback position.
        /// </summary>
        /// <param name="mediaData">The media to load.</param>
        /// <param name="loadMediaOptions">The load media options. If <code>null</code>, then default values will be used.</param>
        /// <remarks>This method is named with the <code>Async</code> suffix, but in fact is performed synchronously. This methoed is provided
        /// for API compatibility with Xamarin.Android.</remarks>
        Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData, LoadMediaOptions loadMediaOptions);

        /// <summary>
        /// Pause media content currently playing in the session’s remote media client.
        /// </summary>
        void Pause();
        /// <summary>
        /// Pause media content currently playing in the session’s remote media client.
        /// </summary>
        /// <remarks>This method is named with the <code>Async</code> suffix, but in fact is performed synchronously. This methoed is provided
        /// for API compatibility with Xamarin.Android.</remarks>
        Task<ChromecastResult> PauseAsync();

        /// <summary>
        /// Start playback of media content currently paused in this session’s remote media client.
        /// </summary>
        void Play();
        /// <summary>
        /// Start playback of media content currently paused in this session’s remote media client.
        /// </summary>
        /// <remarks>This method is named with the <code>Async</code> suffix, but in fact is performed synchronously. This methoed is provided
        /// for API compatibility with Xamarin.Android.</remarks>
        Task<ChromecastResult> PlayAsync();

        /// <summary>
        /// Seeks the playback of the content to a specified position, given in millisecond.
        /// </summary>
        /// <param name="progressMs">Seek position expressed milliseconds from the beginning.</param>
        void SeekTo(long progressMs);
        /// <summary>
        /// Seeks the playback of the content to a specified position, given in millisecond.
        /// </summary>
        /// <param name="progressMs">Seek position expressed milliseconds from the beginning.</param>
        Task<ChromecastResult> SeekToAsync(long progressMs);

        /// <summary>
        /// Sends a message to the namespace identified by the {@code namespace} parameter.
        /// </summary>
        /// <param name="message">Message to be sent.</param>
        void SendMessage(string message);

        /// <summary>
        /// Sends a message to the namespace identified by the {@code namespace} parameter.
        /// </summary>
        /// <param name="message">Message to be sent.</param>
        Task<ChromecastResult> SendMessageAsync(string message);

        /// <summary>
        /// Stop playback of the active media stream in this session.
        /// </summary>
        void Stop();

        /// <summary>
        /// Stop playback of the active media stream in this session.
        /// </summary>
        Task<ChromecastResult> StopAsync();
        
        /// <summary>
        /// Arguments are two long values, reported about every MediaProgressUpdatePeriod ms.
        /// </summary>
        event Action<long, long> MediaProgressUpdated;
        /// <summary>
        /// Raised when the current media's status changes; the argument has the same type as
        /// CurrentMediaStatusInfo.
        /// </summary>
        event Action<IMediaStatusInfo> MediaStatusUpdated;
        /// <summary>
        /// Carries text received on the channel named by CommunicationNamespace.
        /// </summary>
        event Action<string> MessageReceived;
        /// <summary>
        /// The int is an integer code passed with the event; this interface does not define what
        /// the numbers mean.
        /// </summary>
        event Action<int> SessionEnded;
        event Action SessionEnding;
        /// <summary>
        /// Raised when a session cannot start; the int is an integer code.
        /// </summary>
        event Action<int> SessionFailedToStart;
        event Action SessionResumed;
        event Action SessionResuming;
        event Action SessionStarted;
        event Action SessionStarting;
        /// <summary>
        /// The long is passed when the session is suspended, and a later SessionResuming and
        /// SessionResumed may follow.
        /// </summary>
        event Action<long> SessionSuspended;
    }
}
