/*
 * Shares a URL and signals completion through an event carrying a string.
 */
using System;

namespace Cyrodor.UI.Core.API.Sharing
{
    public interface IShareManager
    {
        event Action<string> OnShareDone;
        void ShareUrl(string url);
    }
}
