/*
 * Holds only a loading status, which the communication preferences screen switches with ShowLoader
 * and HideLoader.
 */
#region Usings

using Cyrodor.UI.Core.API.Threading;
using Communication.Galaxie.Model;

#endregion

namespace SyviRen.Core.Model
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
