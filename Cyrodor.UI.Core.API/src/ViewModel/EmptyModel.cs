/*
 * Adds no members to Model beyond implementing IEmptyModel. It only passes the UI queue to the
 * base.
 */
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.ViewModel
{
	public class EmptyModel : Model, IEmptyModel
	{
		public EmptyModel(IUIThreadQueue uiThread) : base(uiThread)
		{
		}
	}
}
