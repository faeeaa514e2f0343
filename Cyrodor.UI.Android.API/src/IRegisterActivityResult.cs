/*
 * Lets callers register and unregister activity result handlers, each receiving request code,
 * result code and Intent and returning a Boolean.
 */
using System;
using Android.App;
using Android.Content;

namespace Cyrodor.UI.Android.API
{
    public interface IRegisterActivityResult
    {
        void RegisterOnActivityResultAction(OnViewActivityResult aAction);

        void UnregisterOnActivityResultAction(OnViewActivityResult aAction);
    }

    public delegate Boolean OnViewActivityResult(Int32 requestCode, Int32 resultCode, Intent data);
}
