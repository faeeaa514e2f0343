using System;
using Android.Gms.Cast;

namespace Cyrodor.Chromecast.Android.API.Listener
{
    /// <summary>
    /// Message received callback callback.
    /// </summary>
    class MessageReceivedCallback : Java.Lang.Object, CastClass.IMessageReceivedCallback
    {
        #region Properties

        /// <summary>
        /// Receives only the message text; the device and namespace are dropped.
        /// </summary>
        public Action<string> MessageReceivedAction
        {
            set;

            get;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Raises the message received event.
        /// </summary>
        /// <param name="castDevice">Cast device.</param>
        /// <param name="namespace">Namespace.</param>
        /// <param name="message">Message.</param>
        public void OnMessageReceived(CastDevice castDevice, string @namespace, string message)
        {
            // The null check and the call read the property twice, so the action must not be
            // cleared from another thread between them.
            if (MessageReceivedAction != null)
                MessageReceivedAction(message);
        }

        #endregion
    }
}
