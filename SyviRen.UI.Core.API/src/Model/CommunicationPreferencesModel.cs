/*
 * Holds only a loading status for the communication preferences screen; ShowLoader and HideLoader
 * switch it between Loading and Done.
 */
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{
    public class CommunicationPreferencesModel : LoadModel
    {
        public CommunicationPreferencesModel(IUIThreadQueue uiThread) : base(uiThread)
        {
        }

        public void HideLoader()
        {
            Status = LoadingStatus.Done;
        }

        public void ShowLoader()
        {
            Status = LoadingStatus.Loading;
        }
    }
}
