/*
 * Holds a SplitControllerBehavior and forwards SetDetailPage to it. The property starts null, so
 * it must be assigned before SetDetailPage is called.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Cyrodor.UI.Android.API.Property;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.Component
{
	public class CyrodorUISplitViewController
	{
		#region Behavior Accessors

		public SplitControllerBehavior SplitPageBehavior { get; set; }

		#endregion

        #region Interface

        public void SetDetailPage(IController detailPage, bool animated)
        {
            // Passes both arguments straight through; with no behaviour assigned this throws a
            // NullReferenceException.
            SplitPageBehavior.SetDetailPage(detailPage, animated);
        }

        #endregion
    }
}
