/*
 * Holds a settable Activity plus an event that passes an Activity to its handlers.
 */
using System;
using Android.App;
using Android.Content;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Android.API.Service
{
    public interface IActivityService
    {
        event EventHandler<Activity> OnActivitySetEvent;

        Activity Activity { get; set; }
    }
}
