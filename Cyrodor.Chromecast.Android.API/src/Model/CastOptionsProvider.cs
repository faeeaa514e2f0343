using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Cast.Framework;
using Android.Runtime;
using Cyrodor.Chromecast.Core.API.Constants;

namespace Cyrodor.Chromecast.Android.API.Model
{
    /// <summary>
    /// Cast options provider.
    /// </summary>
    [Register("Cyrodor/Chromecast/Android/API/Model/CastOptionsProvider")]
    public class CastOptionsProvider : Java.Lang.Object, IOptionsProvider
    {
        #region Public Properties

        /// <summary>
        /// Must be set before the Cast framework first asks for options, since GetCastOptions reads
        /// it at that time and the value is not read again.
        /// </summary>
        public static string ReceiverAppId
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the additional session providers.
        /// </summary>
        /// <returns>The additional session providers.</returns>
        /// <param name="appContext">App context.</param>
        public IList<SessionProvider> GetAdditionalSessionProviders(global::Android.Content.Context appContext)
        {
            // Null means the Cast framework gets no extra session providers.
            return null;
        }

        /// <summary>
        /// Gets the cast options.
        /// </summary>
        /// <returns>The cast options.</returns>
        /// <param name="appContext">App context.</param>
        public CastOptions GetCastOptions(global::Android.Content.Context appContext)
        {
            var builder = new CastOptions.Builder();
            builder.SetReceiverApplicationId(ReceiverAppId)
                   .SetStopReceiverApplicationWhenEndingSession(false);

            return builder.Build();
        }

        #endregion
    }
}
