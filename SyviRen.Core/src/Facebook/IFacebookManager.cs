/*
 * Declares a disposable Facebook manager that registers and removes login delegates and logs in or
 * out, plus IShareCallback for the cancel, error or success of a share.
 */
using System;
using Communication.Galaxie.Model;

namespace SyviRen.Core.Facebook
{
    public interface IFacebookManager : IDisposable
    {
        void AddLoginDelegate(IFacebookLoginDelegate loginDelegate);
        void LogIn();
        void Logout();
        void RemoveLoginDelegate(IFacebookLoginDelegate loginDelegate);
    }

    public interface IShareCallback
    {
        void OnCancel();

        void OnError(Error error);

        void OnSuccess();
    }
}
