using System;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using MobileAPI.Api;
using Java.Util;
using SyviRen.Core;
using Cyrodor.UI.Android.API;
using Xamarin.Essentials;

namespace SyviRen.Android
{
    /// <summary>
    /// Android implementation of IAppIdentifier that reports the package name of the running
    /// application. It holds no resources of its own, so disposing only suppresses finalization.
    /// </summary>
    public class AppIdentifierAndroid : IAppIdentifier, IDisposable
    {
        private readonly AndroidApplicationContext context;

        public AppIdentifierAndroid(AndroidApplicationContext context)
        {
            // A null context is rejected here, so both members can read the package name without a
            // null check.
            this.context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public string BundleIdentifier => this.context.Application.PackageName;
        
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the same value as BundleIdentifier; both read the package name on every call.
        /// </summary>
        public string GetAppIdentifier()
        {
            return this.context.Application.PackageName;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
