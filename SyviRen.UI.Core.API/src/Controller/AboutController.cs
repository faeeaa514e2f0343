/*
 * Binds the about page's view to its model and the command manager. The constructor sets the page
 * id, and SetupView wires the logo, website link, license and privacy buttons to their actions and
 * fills in the version text. Both the page title and the website target depend on whether the
 * brand is KSMC.
 */
using System;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.Implementation;

namespace SyviRen.UI.Core.API.Controller
{
    public class AboutController : SKController<AboutModel, IAboutView>
    {
        private readonly ICommandManager commandManager;

        public AboutController(AboutModel model, IAboutView viewHolder, ICommandManager commandManager,
            ControllerConstructorParams constructorParams) :
            base(model, viewHolder, constructorParams)
        {
            PageID = "Page_About";
            this.commandManager = InstanceHolder.Hold(commandManager);
        }

        /// <summary>
        /// KSMC shows the about string as stored, and every other brand shows it upper-cased.
        /// </summary>
        public override string Title =>
            AppType.Brand == AppBrand.KSMC ? Resources.Strings.About : Resources.Strings.About.ToUpper();

        /// <inheritdoc />
        protected override void SetupView()
        {
            base.SetupView();

            ViewHolder.Logo.SetClickAction(Model.CyrodorLogoClickedCommand, false);
            // KSMC opens its own about address and every other brand opens the default one.
            ViewHolder.Url.SetClickAction(
                () => commandManager.GoToUrl(AppType.Brand == AppBrand.KSMC
                    ? Resources.Strings.KaraokeSELLEZOUrlAbout
                    : Resources.Strings.KaraokeUrlAbout), true);
            ViewHolder.VersionInfo.Text = Model.VersionInfo;
            ViewHolder.LicenseAgreementButton.SetClickAction(() => { commandManager.NavigateToEULA(); }, true);
            ViewHolder.PrivacyPolicyButton.SetClickAction(() => { commandManager.NavigateToPrivacy(); }, true);
        }
    }
}
