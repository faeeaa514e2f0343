using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Cast;
using Android.Gms.Cast.Framework;
using Android.Gms.Cast.Framework.Media;
using Android.Gms.Common.Apis;
using Android.OS;
using Org.Json;
using Cyrodor.Chromecast.Core.API.Constants;
using Cyrodor.Chromecast.Android.API.Listener;
using Cyrodor.Chromecast.Core.API.Logs;
using Cyrodor.Chromecast.Core.API.Model;
using Cyrodor.Chromecast.Android.API.Model;
using Cyrodor.Chromecast.Core.API.View;
using Cyrodor.UI.Android.API;

namespace Cyrodor.Chromecast.Context
{
    /// <summary>
    /// Represents a connection context with the Chromecast. It allows the interaction with a Chromecast device.
    /// It implements a subset of <see href="https://developers.google.com/android/reference/com/google/android/gms/cast/framework/CastContext">CastContext</see>
    /// as well as <see href="https://developers.google.com/android/reference/com/google/android/gms/cast/RemoteMediaClient">RemoteMediaClient</see>.
    /// </summary>
    public class ChromecastContext : IChromecastContext, IDisposable
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards; it supplies the Application
        /// passed to CastContext.GetSharedInstance whenever AppId changes.
        /// </summary>
        private readonly AndroidApplicationContext androidApplicationContext;
        private readonly MessageReceivedCallback messageReceivedCallback;
        private readonly RemoteMediaClient.Callback remoteMediaClientCallback;
        private readonly RemoteMediaClientProgressListener remoteMediaClientProgressListener;
        private readonly SessionManagerListener sessionManagerListener;
        /// <summary>
        /// A single instance is mutated on every status update and handed out through
        /// CurrentMediaStatusInfo, so subscribers holding the reference see later changes too.
        /// </summary>
        private readonly MediaStatusInfo currentMediaStatusInfo;
        private string appId;
        /// <summary>
        /// Stays null until AppId is first set, and again if GetSharedInstance throws; every use
        /// goes through null-conditional access so calls made before setup silently do nothing.
        /// </summary>
        private CastContext castContext;
        private string communicationNamespace;
        /// <summary>
        /// Starts at the library default of 200 ms and is the interval used whenever the progress
        /// listener is (re)attached.
        /// </summary>
        private long mediaPeriodMs = ChromecastConstants.MEDIA_PROGRESS_UPDATE_PERIOD_MS;
        /// <summary>
        /// Set when the receiver reports an idle state with reason Interrupted; cleared only after
        /// a synthetic interrupted status has been raised for it.
        /// </summary>
        private bool wasInterrupted;

        /// <summary>
        /// Only builds the callback and listener objects; no cast framework object is touched until
        /// AppId is assigned.
        /// </summary>
        public ChromecastContext(AndroidApplicationContext androidApplicationContext)
        {
            this.androidApplicationContext =
                androidApplicationContext ?? throw new ArgumentNullException(nameof(androidApplicationContext));
            // The wrappers forward to the public events through lambdas, so the event invoked is
            // the current delegate at call time, including after Dispose replaces it.
            messageReceivedCallback = new MessageReceivedCallback
            {
                MessageReceivedAction = message => { MessageReceived(message); }
            };
            sessionManagerListener = new SessionManagerListener
            {
                SessionStartedAction = OnSessionStarted,
                SessionEndedAction = code => { SessionEnded(code); },
                SessionStartingAction = () => { SessionStarting(); },
                SessionEndingAction = OnSessionEnding,
                SessionSuspendedAction = code => SessionSuspended(code),
                SessionStartFailedAction = code => { SessionFailedToStart(code); },
                SessionResumedAction = OnSessionResumed,
                SessionResumingAction = () => { SessionResuming(); }
            };
            remoteMediaClientCallback = new RemoteMediaClientCallback
            {
                MediaStatusUpdatedAction = OnMediaStatusUpdated
            };
            remoteMediaClientProgressListener = new RemoteMediaClientProgressListener
            {
                ProgressUpdatedAction = (progressMs, durationMs) => MediaProgressUpdated(progressMs, durationMs)
            };
            currentMediaStatusInfo = new MediaStatusInfo();
        }

        /// <summary>
        /// The current Chromecast state: connected, not connected or no Chromecast devices available.
        /// </summary>
        public CastState CastState
        {
            get
            {
                // A null castContext (AppId not set yet, or initialisation failed) is reported as
                // no devices rather than as not connected.
                switch (castContext?.CastState)
                {
                    case null:
                        return CastState.NoDevicesAvailable;
                    case CastStates.NoDevicesAvailable:
                        return CastState.NoDevicesAvailable;
                    case CastStates.NotConnected:
                        return CastState.NotConnected;
                    case CastStates.Connecting:
                        return CastState.Connecting;
                    case CastStates.Connected:
                        return CastState.Connected;
                    default:
                        // Any framework state outside the four mapped ones throws from a property
                        // getter, so callers reading CastState must be ready for an exception.
                        throw new NotImplementedException(
                            $"Cast State {castContext?.CastState} is not supported.");
                }
            }
        }

        /// <summary>
        /// Holds the information about the current media status.
        /// </summary>
        public IMediaStatusInfo CurrentMediaStatusInfo => currentMediaStatusInfo;

        /// <summary>
        /// Returns the current progression time in milliseconds of the media that is being played.
        /// </summary>
        public long CurrentTime => RemoteMediaClient?.ApproximateStreamPosition ?? 0;

        /// <summary>
        /// Returns the total duration in milliseconds of the media that is being played.
        /// </summary>
        public long TotalTime => RemoteMediaClient?.StreamDuration ?? 0;

        /// <summary>
        /// Defines the application ID of the Chromecast receiver.
        /// </summary>
        public string AppId
        {
            // Setting the same value is a no-op; a new value tears down the previous context
            // before asking for the shared instance again.
            get => appId;

            set
            {
                if (appId != value)
                {
                    // Skipped on the first assignment, when nothing has been initialised yet.
                    if (appId != null)
                    {
                        //If the castContexts was initialized and we are switching the appId, first terminate connection and scaffolding.
                        castContext?.SessionManager?.RemoveSessionManagerListener(sessionManagerListener);
                        // Passing true also stops the receiver app, since it belongs to the old
                        // app id.
                        castContext?.SessionManager?.EndCurrentSession(true);
                        castContext?.Dispose();
                        castContext = null;
                    }


                    appId = value;
                    // The options provider reads this static value when the shared CastContext is
                    // created, so it has to be assigned before GetSharedInstance.
                    CastOptionsProvider.ReceiverAppId = appId;
                    try
                    {
                        // Failures are logged and swallowed; castContext then remains null and the
                        // whole object behaves as having no devices.
                        castContext = CastContext.GetSharedInstance(androidApplicationContext.Application);
                        castContext.SessionManager?.AddSessionManagerListener(sessionManagerListener);
                    }
                    catch (Exception e)
                    {
                        ChromecastLogs.LogError($"Unable to init chromecast castContext: {e.Message}");
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="IChromecastButton"/>.
        /// </summary>
        /// <returns>Instance of a new Chromecast button.</returns>
        public IChromecastButton CreateChromecastButton()
        {
            // Without a cast context a zero-sized, non-clickable placeholder is returned so
            // callers can lay out a button unconditionally.
            if (castContext != null)
            {
                return new ChromecastButton();
            }

            return new FakeChromecastButton
            {
                Height = 0,
                Width = 0,
                EnableClick = false
            };
        }

        /// <summary>
        /// Defines the communication namespace. In order to send a message to the Chromecast receiver, configure a namespace
        /// and call <see cref="SendMessage"/> if pressed button.
        /// </summary>
        public string CommunicationNamespace
        {
            get => communicationNamespace;

            set
            {
                // Ordinal comparison; null and empty are different values here, but both leave no
                // callback registered.
                if (!string.Equals(communicationNamespace, value))
                {
                    // The old namespace's receiver is removed only on the current session;
                    // sessions started later register only the new value via
                    // OnSessionStarted/OnSessionResumed.
                    if (!string.IsNullOrEmpty(communicationNamespace))
                    {
                        //Remove the previously defined namespace before setting the new one.
                        castContext?.SessionManager?.CurrentCastSession?.RemoveMessageReceivedCallbacks(
                            communicationNamespace);
                    }

                    communicationNamespace = value;
                    // Registers on the current session right away if one exists; otherwise it
                    // happens when a session starts or resumes.
                    SetMessageReceivedCallbacks();
                }
            }
        }

        /// <summary>
        /// Defines the progress update interval in milliseconds.
        /// progress update provides is nature times at which progress is being made, you can subscribe to it by using
        /// <see cref="MediaProgressUpdated"/>
        /// </summary>
        public long MediaProgressUpdatePeriod
        {
            get => mediaPeriodMs;
            set
            {
                // The listener is removed and added again because its period is fixed at
                // registration; without this the new value would apply only after the next session
                // start.
                if (mediaPeriodMs != value)
                {
                    RemoteMediaClient?.RemoveProgressListener(remoteMediaClientProgressListener);
                    mediaPeriodMs = value;
                    RemoteMediaClient?.AddProgressListener(remoteMediaClientProgressListener, mediaPeriodMs);
                }
            }
        }

        /// <summary>
        /// Connects to a Chromecast device with the given id.
        /// This method is to be used in other cases, Chromecast chooser doesn't appear automatically, in such a way, the method
        /// <see cref="CreateChromecastButton"/> is no longer needed.
        /// </summary>
        /// <param name="chromecastId"> Chromecast id that is obtained using MediaRouter.
        /// See: https://developers.google.com/android/reference/com/google/android/gms/cast/CastDevice# for more info.</param>
        public void Connect(string chromecastId)
        {
            var intent = new Intent();
            var bundle = new Bundle();
            // Extras understood by the cast SessionManager for starting a session on a given route
            // without showing a toast.
            bundle.PutString("CAST_INTENT_TO_CAST_ROUTE_ID_KEY",
                chromecastId);
            bundle.PutBoolean("CAST_INTENT_TO_CAST_NO_TOAST_KEY", true);
            intent.PutExtras(bundle);

            // Has no effect while castContext is null, so AppId must be set first.
            castContext?.SessionManager?.StartSession(intent);
        }

        /// <summary>
        /// Disconnects from a Chromecast device after connection through <see cref="CreateChromecastButton"/>.
        /// </summary>
        /// <param name="killReceiverApp">This parameter indicates if the receiving application on the Chromecast device should be stopped.</param>
        public void Disconnect(bool killReceiverApp)
        {
            castContext?.SessionManager?.EndCurrentSession(killReceiverApp);
        }

        /// <summary>
        /// Loads the desired media to the Chromecast receiver.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        /// <returns>Task that notifies when the loading is complete.</returns>
        public Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData)
        {
            // A null pending result (no session) completes immediately with NotConnected instead
            // of waiting.
            return TransformToAsync(RemoteLoad(mediaData, new LoadMediaOptions()));
        }

        /// <summary>
        /// Loads the desired media to the Chromecast receiver.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        public void LoadMedia(IMediaData mediaData)
        {
            // Fire-and-forget: the pending result and any failure it reports are dropped.
            RemoteLoad(mediaData, new LoadMediaOptions());
        }

        /// <summary>
        /// Loads the desired media to the Chromecast receiver with extra load configurations.
        /// Supports repeat modes, markers and loading playlists art.
        /// </summary>
        /// <param name="mediaData">Media data holder with media information and week or strongly typed metadata.
        /// *Use this method with new instance of <see cref="GenericMediaData"/> or <see cref="MovieMediaData"/>.
        /// For information about supported types of data see the <see href="https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType">Google Documentation</see>.
        /// </param>
        /// <param name="loadMediaOptions">Configurations of media loading, supports autoplay and progress playback.</param>            
        public void LoadMedia(IMediaData mediaData, LoadMediaOptions loadMediaOptions)
        {
            RemoteLoad(mediaData, loadMediaOptions);
        }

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
        public Task<ChromecastResult> LoadMediaAsync(IMediaData mediaData, LoadMediaOptions loadMediaOptions)
        {
            return TransformToAsync(RemoteLoad(mediaData, loadMediaOptions));
        }

        /// <summary>
        /// Pauses the currently loaded media.
        /// </summary>
        public void Pause()
        {
            RemoteMediaClient?.Pause();
        }

        /// <summary>
        /// Pauses the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the pause is complete.</returns>
        public Task<ChromecastResult> PauseAsync()
        {
            return TransformToAsync(RemoteMediaClient?.Pause());
        }

        /// <summary>
        /// Continues playback of the currently loaded media.
        /// </summary>
        public void Play()
        {
            RemoteMediaClient?.Play();
        }

        /// <summary>
        /// Continues playback of the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the play is complete.</returns>
        public Task<ChromecastResult> PlayAsync()
        {
            return TransformToAsync(RemoteMediaClient?.Play());
        }

        /// <summary>
        /// Seek to a specific time in the currently loaded media.
        /// </summary>
        /// <param name="progressMs">Time to seek to in milliseconds.</param>
        public void SeekTo(long progressMs)
        {
            // The builder is created even when no session exists; the seek itself is skipped in
            // that case.
            var seekOptions = new MediaSeekOptions.Builder().SetPosition(progressMs).Build();
            RemoteMediaClient?.Seek(seekOptions);
        }

        /// <summary>
        /// Seek to a specific time in the currently loaded media.
        /// </summary>
        /// <param name="progressMs">Time to seek to in milliseconds.</param>
        /// <returns>Task that notifies when the seek is complete.</returns>
        public Task<ChromecastResult> SeekToAsync(long progressMs)
        {
            var seekOptions = new MediaSeekOptions.Builder().SetPosition(progressMs).Build();
            return TransformToAsync(RemoteMediaClient?.Seek(seekOptions));
        }

        /// <summary>
        /// Sends a message to the receiving application on the Chromecast device. The receiving
        /// namespace will be the defined value in <see cref="CommunicationNamespace"/>.
        /// </summary>
        /// <param name="message">Message to be sent to the receiving Chromecast.</param>
        public void SendMessage(string message)
        {
            RemoteMessage(message);
        }

        /// <summary>
        /// Sends a message to the receiving application on the Chromecast device. The receiving
        /// namespace will be the defined value in <see cref="CommunicationNamespace"/>.
        /// </summary>
        /// <param name="message">Message to be sent to the receiving Chromecast.</param>
        /// <returns>Task that notifies when the message is sent.</returns>
        public Task<ChromecastResult> SendMessageAsync(string message)
        {
            return TransformToAsync(RemoteMessage(message));
        }

        /// <summary>
        /// Stops the currently loaded media.
        /// </summary>
        public void Stop()
        {
            RemoteMediaClient?.Stop();
        }

        /// <summary>
        /// Stops the currently loaded media.
        /// </summary>
        /// <returns>Task that notifies when the stop is complete.</returns>
        public Task<ChromecastResult> StopAsync()
        {
            return TransformToAsync(RemoteMediaClient?.Stop());
        }

        /// <summary>
        /// Subscribe to this method to get the progress update events.
        /// </summary>
        public event Action<long, long> MediaProgressUpdated = delegate { };

        /// <summary>
        /// Subscribe to this method to get the media status updates.
        /// </summary>
        public event Action<IMediaStatusInfo> MediaStatusUpdated = delegate { };

        /// <summary>
        /// Subscribe to this method to get the received messages from the Chromecast receiver.
        /// </summary>
        public event Action<string> MessageReceived = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified when the current session has ended.
        /// </summary>
        public event Action<int> SessionEnded = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified that a session will end.
        /// </summary>
        public event Action SessionEnding = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified if the session failed to start.
        /// </summary>
        public event Action<int> SessionFailedToStart = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified that a Session has been resumed.
        /// </summary>
        public event Action SessionResumed = delegate { };

        /// <summary>
        /// Subscribe to this method to know when a session is going to be resumed.
        /// </summary>
        public event Action SessionResuming = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified that a new session has been started.
        /// </summary>
        public event Action SessionStarted = delegate { };

        /// <summary>
        /// Subscribe to this method to get notified that a session will be started.
        /// </summary>
        public event Action SessionStarting = delegate { };

        /// <summary>
        /// Subscribe to this method to know if a session is suspended by a given reason code.
        /// </summary>
        public event Action<long> SessionSuspended = delegate { };

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the session and message events are reset; MediaProgressUpdated and
                // MediaStatusUpdated keep their subscribers, but the cast listeners are unregistered.
                RemoteMediaClient?.RemoveProgressListener(remoteMediaClientProgressListener);
                RemoteMediaClient?.UnregisterCallback(remoteMediaClientCallback);
                castContext?.SessionManager?.RemoveSessionManagerListener(sessionManagerListener);
                MessageReceived = delegate { };
                SessionEnded = delegate { };
                SessionEnding = delegate { };
                SessionFailedToStart = delegate { };
                SessionResumed = delegate { };
                SessionResuming = delegate { };
                SessionStarted = delegate { };
                SessionStarting = delegate { };
                SessionSuspended = delegate { };
            }
        }

        /// <summary>
        /// Returns null when there is no remote media client; a null mediaData stops the current
        /// playback rather than failing.
        /// </summary>
        private PendingResult RemoteLoad(IMediaData mediaData, LoadMediaOptions loadMediaOptions)
        {
            if (RemoteMediaClient != null)
            {
                if (mediaData != null)
                {
                    var mediaMetadata = new MediaMetadata(ConvertMediaTypeToMediaMetadata(mediaData.MediaType));

                    // Each key is mapped to a cast metadata key; an unmapped key throws
                    // NotImplementedException before anything is sent.
                    foreach (var metaDatum in mediaData.CreateRawMetaData())
                    {
                        mediaMetadata.PutString(ConvertMetadataKeyToAndroidMetadataKey(metaDatum.Key),
                            metaDatum.Value);
                    }

                    // CustomData must be valid JSON text; the JSONObject constructor throws on
                    // anything else.
                    var customData = mediaData.CustomData != null ? new JSONObject(mediaData.CustomData) : null;

                    var mediaInfo = new MediaInfo.Builder(mediaData.Content)
                        .SetStreamType(ConvertStreamTypeToAndroidStreamType(mediaData.StreamType))
                        .SetContentType(mediaData.ContentType)
                        .SetMetadata(mediaMetadata)
                        .SetCustomData(customData)
                        .Build();

                    // loadMediaOptions is dereferenced here, so it must not be null when mediaData
                    // is non-null.
                    var mediaLoadOptions = new MediaLoadOptions.Builder()
                        .SetAutoplay(loadMediaOptions.AutoPlay)
                        .SetPlayPosition(loadMediaOptions.PlayPosition)
                        .Build();
                    return RemoteMediaClient.Load(mediaInfo, mediaLoadOptions);
                }

                return RemoteMediaClient.Stop();
            }

            return null;
        }

        private PendingResult RemoteMessage(string message)
        {
            ChromecastLogs.LogInfo(message);
            // Messages are only sent with a non-empty namespace and a Connected state; otherwise
            // null is returned, which the async overload reports as NotConnected.
            if (!string.IsNullOrEmpty(CommunicationNamespace) && CastState == CastState.Connected)
            {
                return castContext?.SessionManager?.CurrentCastSession?.SendMessage(CommunicationNamespace, message);
            }

            return null;
        }

        /// <summary>
        /// Resolved afresh on every access, so it follows the current session and is null between
        /// sessions.
        /// </summary>
        private RemoteMediaClient RemoteMediaClient => castContext?.SessionManager?.CurrentCastSession
            ?.RemoteMediaClient;

        private int ConvertMediaTypeToMediaMetadata(MediaType mediaType)
        {
            int result;

            switch (mediaType)
            {
                case MediaType.Generic:
                    result = MediaMetadata.MediaTypeGeneric;
                    break;
                case MediaType.Movie:
                    result = MediaMetadata.MediaTypeMovie;
                    break;
                case MediaType.MusicTrack:
                    result = MediaMetadata.MediaTypeMusicTrack;
                    break;
                case MediaType.Photo:
                    result = MediaMetadata.MediaTypePhoto;
                    break;
                case MediaType.TvShow:
                    result = MediaMetadata.MediaTypeTvShow;
                    break;
                default:
                    throw new NotImplementedException($"Media type {mediaType.ToString()} is not supported.");
            }

            return result;
        }

        /// <summary>
        /// The task completes only when the pending result raises its Status callback; TrySetResult
        /// tolerates a second callback.
        /// </summary>
        private Task<ChromecastResult> TransformToAsync(PendingResult pendingResult)
        {
            if (pendingResult != null)
            {
                var tcs = new TaskCompletionSource<ChromecastResult>();
                pendingResult.Status += (sender, args) => { tcs.TrySetResult(GetStatusCode(args.P0.StatusCode)); };
                return tcs.Task;
            }

            return Task.FromResult(ChromecastResult.NotConnected);
        }

        /// <summary>
        /// Maps cast and common status codes to the public enum; for example 2004 becomes
        /// ApplicationNotFound, and any code not listed becomes UnknownError.
        /// </summary>
        private static ChromecastResult GetStatusCode(int statusCode)
        {
            switch (statusCode)
            {
                case 0:
                    return ChromecastResult.Success;
                case 2004:
                    return ChromecastResult.ApplicationNotFound;
                case 13:
                    return ChromecastResult.UnknownError;
                case 15:
                    return ChromecastResult.Timeout;
                case 2103:
                    return ChromecastResult.Replaced;
                case 2003:
                    return ChromecastResult.NotAllowed;
                case 7:
                    return ChromecastResult.NetworkError;
                case 2006:
                    return ChromecastResult.MessageTooLarge;
                case 2007:
                    return ChromecastResult.MessageSendBufferTooFull;
                case 14:
                    return ChromecastResult.Interrupted;
                case 2001:
                    return ChromecastResult.InvalidRequest;
                case 2100:
                    return ChromecastResult.Failed;
                case 2202:
                    return ChromecastResult.ErrorStoppingServiceFailed;
                case 2201:
                    return ChromecastResult.ErrorServiceDisconnected;
                case 2200:
                    return ChromecastResult.ErrorServiceCreationFailed;
                case 2016:
                    return ChromecastResult.DeviceConnectionSuspended;
                case 2002:
                    return ChromecastResult.Cancelled;
                case 2000:
                    return ChromecastResult.AuthenticationFailed;
                case 2005:
                    return ChromecastResult.ApplicationNotRunning;
                case 8:
                    return ChromecastResult.InternalError;
                default:
                    return ChromecastResult.UnknownError;
            }
        }

        private string ConvertMetadataKeyToAndroidMetadataKey(MetadataKey metadataKey)
        {
            string result;

            //Values taken from here: https://developers.google.com/cast/docs/reference/web_receiver/cast.framework.messages#.MetadataType
            switch (metadataKey)
            {
                case MetadataKey.AlbumArtist:
                    result = "com.google.android.gms.cast.metadata.ALBUM_ARTIST";
                    break;
                case MetadataKey.AlbumTitle:
                    result = "com.google.android.gms.cast.metadata.ALBUM_TITLE";
                    break;
                case MetadataKey.Artist:
                    result = "com.google.android.gms.cast.metadata.ARTIST";
                    break;
                case MetadataKey.BroadcastDate:
                    result = "com.google.android.gms.cast.metadata.BROADCAST_DATE";
                    break;
                case MetadataKey.Composer:
                    result = "com.google.android.gms.cast.metadata.COMPOSER";
                    break;
                case MetadataKey.CreationDate:
                    result = "com.google.android.gms.cast.metadata.CREATION_DATE";
                    break;
                case MetadataKey.DiscNumber:
                    result = "com.google.android.gms.cast.metadata.DISC_NUMBER";
                    break;
                case MetadataKey.EpisodeNumber:
                    result = "com.google.android.gms.cast.metadata.EPISODE_NUMBER";
                    break;
                case MetadataKey.Height:
                    result = "com.google.android.gms.cast.metadata.HEIGHT";
                    break;
                case MetadataKey.LocationLatitude:
                    result = "com.google.android.gms.cast.metadata.LOCATION_LATITUDE";
                    break;
                case MetadataKey.LocationLongitude:
                    result = "com.google.android.gms.cast.metadata.LOCATION_LONGITUDE";
                    break;
                case MetadataKey.LocationName:
                    result = "com.google.android.gms.cast.metadata.LOCATION_NAME";
                    break;
                case MetadataKey.ReleaseDate:
                    result = "com.google.android.gms.cast.metadata.RELEASE_DATE";
                    break;
                case MetadataKey.SeasonNumber:
                    result = "com.google.android.gms.cast.metadata.SEASON_NUMBER";
                    break;
                case MetadataKey.SeriesTitle:
                    result = "com.google.android.gms.cast.metadata.SERIES_TITLE";
                    break;
                case MetadataKey.Studio:
                    result = "com.google.android.gms.cast.metadata.STUDIO";
                    break;
                case MetadataKey.Subtitle:
                    result = "com.google.android.gms.cast.metadata.SUBTITLE";
                    break;
                case MetadataKey.Title:
                    result = "com.google.android.gms.cast.metadata.TITLE";
                    break;
                case MetadataKey.TrackNumber:
                    result = "com.google.android.gms.cast.metadata.TRACK_NUMBER";
                    break;
                case MetadataKey.Width:
                    result = "com.google.android.gms.cast.metadata.WIDTH";
                    break;
                default:
                    throw new NotImplementedException($"Metadata key {metadataKey.ToString()} is not supported.");
            }

            return result;
        }

        private int ConvertStreamTypeToAndroidStreamType(StreamType streamType)
        {
            int result;

            switch (streamType)
            {
                case StreamType.Buffered:
                    result = MediaInfo.StreamTypeBuffered;
                    break;
                case StreamType.Unknown:
                    result = MediaInfo.StreamTypeInvalid;
                    break;
                case StreamType.Live:
                    result = MediaInfo.StreamTypeLive;
                    break;
                case StreamType.None:
                    result = MediaInfo.StreamTypeNone;
                    break;
                default:
                    throw new NotImplementedException($"Stream type {streamType.ToString()} is not supported.");
            }

            return result;
        }

        private void OnMediaStatusUpdated()
        {
            var mediaStatus = RemoteMediaClient?.MediaStatus;

            // Without a media status the state is Unknown; an idle reason is read only in the Idle
            // state, matching the rule that it is meaningful only there.
            var playerState = mediaStatus?.PlayerState ?? MediaStatus.PlayerStateUnknown;
            var playerIdleReason = MediaStatus.IdleReasonNone;
            if (playerState == MediaStatus.PlayerStateIdle)
                playerIdleReason = mediaStatus?.IdleReason ?? MediaStatus.IdleReasonNone;

            string customData = mediaStatus?.MediaInfo?.CustomData?.ToString();

            // An interrupted idle is not published directly: it is remembered, and no status event
            // fires for it.
            if (playerIdleReason == MediaStatus.IdleReasonInterrupted) //Stops with error
            {
                wasInterrupted = true;
                return;
            }

            // When the media player does not seem to go straight to idle with an interrupted state
            if (playerState != MediaStatus.PlayerStateBuffering && wasInterrupted)
                TriggerIdleInterruption(customData);


            currentMediaStatusInfo.SetPlayerStateFromNativeType(playerState);
            currentMediaStatusInfo.SetPlayerIdleReasonFromNativeType(playerIdleReason);
            currentMediaStatusInfo.CurrentCustomData = customData;

            MediaStatusUpdated(currentMediaStatusInfo);
        }

        private void OnSessionEnding()
        {
            // Listeners are detached while the client is still reachable; after the session ends
            // RemoteMediaClient would be null and they could not be removed.
            RemoteMediaClient?.RemoveProgressListener(remoteMediaClientProgressListener);
            RemoteMediaClient?.UnregisterCallback(remoteMediaClientCallback);
            SessionEnding();
        }

        private void OnSessionResumed()
        {
            // Callbacks are registered again on resume because the resumed session is a new
            // session object without them.
            SetMessageReceivedCallbacks();
            SetupRemoteMediaClientListener();
            SessionResumed();
        }

        private void OnSessionStarted()
        {
            SetMessageReceivedCallbacks();
            SetupRemoteMediaClientListener();
            SessionStarted();
        }

        private void SetMessageReceivedCallbacks()
        {
            if (!string.IsNullOrEmpty(communicationNamespace))
            {
                castContext?.SessionManager?.CurrentCastSession?.SetMessageReceivedCallbacks(communicationNamespace,
                    messageReceivedCallback);
            }
        }

        /// <summary>
        /// Called on every start and resume; the matching removal happens in OnSessionEnding.
        /// </summary>
        private void SetupRemoteMediaClientListener()
        {
            RemoteMediaClient?.RegisterCallback(remoteMediaClientCallback);
            RemoteMediaClient?.AddProgressListener(remoteMediaClientProgressListener, mediaPeriodMs);
        }

        /// <summary>
        /// The shared status object is updated, but subscribers get a separate copy so that the
        /// next update cannot change what they received.
        /// </summary>
        private void TriggerIdleInterruption(string customData)
        {
            currentMediaStatusInfo.SetPlayerStateFromNativeType(MediaStatus.PlayerStateIdle);
            currentMediaStatusInfo.SetPlayerIdleReasonFromNativeType(MediaStatus.IdleReasonInterrupted);
            currentMediaStatusInfo.CurrentCustomData = customData;
            MediaStatusUpdated(new MediaStatusInfo
            {
                ChromecastPlayerState = currentMediaStatusInfo.ChromecastPlayerState,
                PlayerIdleReason = currentMediaStatusInfo.PlayerIdleReason,
                CurrentCustomData = currentMediaStatusInfo.CurrentCustomData
            });
            // Cleared last so that one interruption produces exactly one synthetic event.
            wasInterrupted = false;
        }
    }
}
