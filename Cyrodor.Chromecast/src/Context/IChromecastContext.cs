using System;
using System.Threading.Tasks;
using Cyrodor.Chromecast.Core.API.Model;
using Cyrodor.Chromecast.Core.API.View;

namespace Cyrodor.Chromecast.Context
{
    /// <summary>
    /// Interface for a connection context with the Chromecast. It allows the interaction with a Chromecast device.
    /// </summary>
    public interface IChromecastContext
    {
        /// <summary>
        /// The current Chromecast state: connected, not connected or no Chromecast devices available.
        /// </summary>
        CastState CastState { get; }

        /// <summary>
        /// Creates a new instance of <see cref="IChromecastButton"/>.
        /// </summary>
        /// <returns>Instance of a new Chromecast button.</returns>
        IChromecastButton CreateChromecastButton();

        /// <summary>
        /// Returns the current progression time in milliseconds of the media that is being played.
        /// </summary>
        long CurrentTime { get; }

        /// <summary>
        /// Holds the information about the current media status.
        /// </summary>
        IMediaStatusInfo CurrentMediaStatusInfo { get; }

        /// <summary>
        /// Returns the total duration in milliseconds of the media that is being played.
        /// </summary>
        long TotalTime { get; }

        /// <summary>
        /// Defines the application ID of the Chromecast receiver.
        /// </summary>
        string AppId { set; get; }

        /// <summary>
        /// Defines the communication namespace. In order to send a message to the Chromecast receiver, configure a namespace
        /// and call <see cref="SendMessage"/> if pressed button.
        /// </summary>
        string CommunicationNamespace { set; get; }

        /// <summary>
        /// Defines the progress update interval in milliseconds.
        /// progress update provides is nature times at which progress is being made, you can subscribe to it by using <see cref="MediaProgressUpdated"/> event.
        /// </summary>
        long MediaProgressUpdatePeriod { get; set; }

        /// <summary>
        /// Connects to a Chromecast device with the given id.
        /// This method is to be used in other cases, Chromecast chooser doesn't appear automatically, in such a way, the method
        /// <see cref="CreateChromecastButton"/> is no longer needed.
        /// </summary>
        /// <param name="chromecastId">Chromecast id that is obtained using MediaRouter.
        /// See: https://developers.google.com/android/reference/com/google/android/gms/cast/CastDevice# for more info.</param>
        void Connect(string chromecastId);

        /// <summary>
        /// Disconnects from a Chromecast device after connection through <see cref="CreateChromecastButton"/>.
        /// </summary>
        /// <param name="killReceiverApp">This parameter indicates if the receiving application on the Chromecast device should be stopped.</param>
        void Disconnect(bool killReceiverApp);

        /// <summary>
        /// Loads the desired media to the Chromecast receiver.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        void LoadMedia(IMediaData mediaData);

        /// <summary>
        /// Loads the desired media to the Chromecast receiver.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        /// <returns>Task that notifies when the loading is complete.</returns>
        Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData);

        /// <summary>
        /// Loads the desired media to the Chromecast receiver with extra load configurations.
        /// Supports repeat modes, markers and loading playlists art.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// *Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        /// <param name="loadMediaOptions">Configurations of media loading, supports autoplay and progress playback.</param>  
        void LoadMedia(IMediaData mediaData, LoadMediaOptions loadMediaOptions);

        /// <summary>
        /// Loads the desired media to the Chromecast receiver with extra load configurations.
        /// Supports repeat modes, markers and loading playlists art.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// *Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        /// <param name="loadMediaOptions">Configurations of media loading, supports autoplay and progress playback.</param>            
        /// <returns>Task that notifies when the loading is complete.</returns>
        Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData, LoadMediaOptions loadMediaOptions);

        /// <summary>
        /// Pauses the currently loaded media.
        /// </summary>
        void Pause();

        /// <summary>
        /// Pauses the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the pause is complete.</returns>
        Task<ChromecastResult> PauseAsync();

        /// <summary>
        /// Continues playback of the currently loaded media.
        /// </summary>
        void Play();

        /// <summary>
        /// Continues playback of the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the play is complete.</returns>
        Task<ChromecastResult> PlayAsync();

        /// <summary>
        /// Seek to a specific time in the currently loaded media.
        /// </summary>
        /// <param name="progressMs">Time to seek to in milliseconds.</param>
        void SeekTo(long progressMs);

        /// <summary>
        /// Seek to a specific time in the currently loaded media.
        /// </summary>
        /// <param name="progressMs">Time to seek to in milliseconds.</param>
        /// <returns>Task that notifies when the seek is complete.</returns>
        Task<ChromecastResult> SeekToAsync(long progressMs);

        /// <summary>
        /// Sends a message to the receiving application on the Chromecast device. The receiving
        /// namespace will be the defined value in <see cref="CommunicationNamespace"/>.
        /// </summary>
        /// <param name="message">Message to be sent to the receiving Chromecast.</param>
        void SendMessage(string message);

        /// <summary>
        /// Sends a message to the receiving application on the Chromecast device. The receiving
        /// namespace will be the defined value in <see cref="CommunicationNamespace"/>.
        /// </summary>
        /// <param name="message">Message to be sent to the receiving Chromecast.</param>
        /// <returns>Task that notifies when the message is sent.</returns>
        Task<ChromecastResult> SendMessageAsync(string message);

        /// <summary>
        /// Stops the currently loaded media.
        /// </summary>
        void Stop();

        /// <summary>
        /// Stops the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the stop is complete.</returns>
        Task<ChromecastResult> StopAsync();

        /// <summary>
        /// Subscribe to this method to get the progress update events.
        /// </summary>
        event Action<long, long> MediaProgressUpdated;

        /// <summary>
        /// Subscribe to this method to get the media status updates.
        /// </summary>
        event Action<IMediaStatusInfo> MediaStatusUpdated;

        /// <summary>
        /// Subscribe to this method to get the received messages from the Chromecast receiver.
        /// </summary>
        event Action<string> MessageReceived;

        /// <summary>
        /// Subscribe to this method to get notified when the current session has ended.
        /// </summary>
        event Action<int> SessionEnded;

        /// <summary>
        /// Subscribe to this method to get notified that a session will end.
        /// </summary>
        event Action SessionEnding;

        /// <summary>
        /// Subscribe to this method to get notified if the session failed to start.
        /// </summary>
        event Action<int> SessionFailedToStart;

        /// <summary>
        /// Subscribe to this method to get notified that a Session has been resumed.
        /// </summary>
        event Action SessionResumed;

        /// <summary>
        /// Subscribe to this method to know when a session is going to be resumed.
        /// </summary>
        event Action SessionResuming;

        /// <summary>
        /// Subscribe to this method to get notified that a new session has been started.
        /// </summary>
        event Action SessionStarted;

        /// <summary>
        /// Subscribe to this method to get notified that a session will be started.
        /// </summary>
        event Action SessionStarting;

        /// <summary>
        /// Subscribe to this method to know if a session is suspended by a given reason code.
        /// </summary>
        event Action<long> SessionSuspended;
    }
}
