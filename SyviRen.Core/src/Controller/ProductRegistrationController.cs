using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Component;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Product registration step: the registration site in a web view; the flow ends when the
    /// site lands on its done page.
    /// </summary>
    public class ProductRegistrationController : SKFlowController<ProductRegistrationModel, IProductRegistrationView>
    {
        private readonly IWebViewNavigation webViewNavigation;

        public ProductRegistrationController(ProductRegistrationModel model, IProductRegistrationView viewHolder,
            ControllerConstructorParams constructorParams, IWebViewNavigation webViewNavigation)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_ProductRegistration";
            this.webViewNavigation = InstanceHolder.Hold(webViewNavigation);
        }

        protected override void SetupView()
        {
            base.SetupView();

            webViewNavigation.OnPageLoading = isLoading =>
            {
                if (isLoading)
                {
                    Model.ShowLoader();
                }
                else
                {
                    Model.HideLoader();
                }
            };
            // Each page the site opens is offered to the model, which ends the flow on the done page.
            webViewNavigation.OnCompleted = Model.OnRegistrationCompleted;

            ViewHolder.WebView.SetWebViewNavigation(webViewNavigation);
            ViewHolder.WebView.LoadUrl(Model.MakeUrl());
        }
    }
}
