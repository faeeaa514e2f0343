/*
 * Builds the About page: after the base setup it wires the logo, the brand-dependent about link
 * and the licence and privacy buttons to actions, and shows the model's version text.
 */
using System;
using SyviRen.Core.Model;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Property.Interface;
using SyviRen.Core.Navigation;

namespace SyviRen.Core.Controller
{
    public class AboutController : SKController<AboutModel, IAboutView>
    {
        private readonly ICommandManager commandManager;

        public AboutController(AboutModel model, IAboutView viewHolder, ICommandManager commandManager, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_About";

            // Kept in a field because the click actions set up in SetupView use it later, after
            // the constructor has returned.
            this.commandManager = InstanceHolder.Hold(commandManager);
        }

        /// <summary>
        /// For the Cyrodor brand the title keeps its original case; other brands show it in upper
        /// case.
        /// </summary>
        public override string Title => AppType.Brand == Communication.Galaxie.AppBrand.Cyrodor ? Strings.About : Strings.About.ToUpper();

        protected override void SetupView()
        {
            base.SetupView();

            ViewHolder.Logo.SetClickAction(Model.CyrodorLogoClickedCommand, false);

            // The about link target also depends on the brand.
            ViewHolder.Url.SetClickAction(() => commandManager.GoToUrl(
                AppType.Brand == Communication.Galaxie.AppBrand.Cyrodor ? Strings.KaraokeSELLEZOUrlAbout : Strings.KaraokeUrlAbout), true);

            // A plain assignment, not a binding, so a later change to Model.VersionInfo does not
            // reach the view.
            ViewHolder.VersionInfo.Text = Model.VersionInfo;

            ViewHolder.LicenseAgreementButton.SetClickAction(() =>
            {
                commandManager.NavigateToEULA();
            }, true);

            ViewHolder.PrivacyPolicyButton.SetClickAction(() =>
            {
                commandManager.NavigateToPrivacy();
            }, true);

        }
    }
}
