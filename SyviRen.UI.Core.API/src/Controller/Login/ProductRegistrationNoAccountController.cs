/*
 * Controller for the product registration screen shown without an account. Its two buttons ask the
 * model to continue to registration or to cancel it. Once the model reports the selection done,
 * the controller removes itself from the navigation stack after its pause transition completes.
 */
using System;

using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.API.Model.Login;
using SyviRen.UI.Core.Implementation;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.Controller.Login
{
    public class ProductRegistrationNoAccountController : SKController<ProductRegistrationNoAccountModel, IProductRegistrationNoAccountView>
    {
        public ProductRegistrationNoAccountController(ProductRegistrationNoAccountModel model, IProductRegistrationNoAccountView viewHolder) : base(model, viewHolder)
        {
            PageID = "Page_ProductRegistrationNoAccount";
        }

        public override string Title
        {
            get { return AppType.Brand == Communication.API.AppBrand.SOUNDTRAXMAIN ? Strings.ProductRegistration : Strings.ProductRegistration.ToUpper(); }
        }

        protected override void DoBinding(Binding bindingView)
        {
            // Do nothing
        }

        protected override void SetupView()
        {
            ViewHolder.CreateAccountButton.SetClickAction(() => Model.ContinueToProductRegistration());
            ViewHolder.CancelButton.SetClickAction(() => Model.CancelRegistration());
        }

        protected override void OnPauseTransitionCompleted()
        {
            base.OnPauseTransitionCompleted();

            // The removal waits for the pause transition. If no selection was made, the screen
            // stays in the stack.
            if(Model.SelectionDone)
            {
                NavigationController.Controllers.Remove(this);
            }
        }
    }
}
