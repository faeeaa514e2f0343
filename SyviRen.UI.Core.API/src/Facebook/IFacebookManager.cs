using Cyrodor.UI.Core.API.Application;
using System;


namespace SyviRen.UI.Core.API.Facebook
{
    public interface IFacebookManager : IDisposable
    {
        ///<summary>
        ///Add a LoginDelegate to the list of Callbacks.
        /// </summary>
        ///<param name="loginDelegate">The LoginDelegate you want to add to your Callback List.</param>
        void AddLoginDelegate(IFacebookLoginDelegate loginDelegate);

        ///<summary>
        ///Initiate the login sequence.
        /// </summary>
        void LogIn();

        ///<summary>
        ///Logout from the facebook account.
        /// </summary>
        void Logout();

        ///<summary>
        ///Remove a LoginDelegate from the list of Callbacks.
        /// </summary>
        ///<param name="loginDelegate">The LoginDelegate you want to remove to your Callback List.</param>
        void RemoveLoginDelegate(IFacebookLoginDelegate loginDelegate);
    }
}
