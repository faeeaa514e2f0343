/*
 * Shows one legal document in a web view. Setting LegalDocumentType picks the title and PageID and
 * asks the model to load that document; when the model's ContentData changes, the binding loads
 * the text into ViewHolder.WebView. LegalDocumentType has to be set before Title is read, since
 * title stays null until then. On this page the header hides its overlay menu and burger buttons.
 */
using SyviRen.Core.Component;
using SyviRen.Core.Model;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    public class LegalDocumentController : SKController<LegalDocumentModel, ILegalDocumentView>
    {
        /// <summary>
        /// Set only by the LegalDocumentType setter.
        /// </summary>
        private string title;

        public LegalDocumentController(LegalDocumentModel model, ILegalDocumentView viewHolder, ControllerConstructorParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
        }

        /// <summary>
        /// Only the Valnerio brand keeps the title's case; every other brand shows it upper-cased,
        /// which throws if no type was set.
        /// </summary>
        public override string Title => AppType.Brand == Communication.Galaxie.AppBrand.SELLEZO
            ? title
            : title.ToUpper();

        public LegalDocumentType LegalDocumentType
        {
            set
            {
                // A type outside these three cases leaves title and PageID as they were, but it is
                // still passed to LoadLegalDocument.
                switch (value)
                {
                    case LegalDocumentType.PrivacyPolicies:
                        title = Strings.PrivacyPolicyLabel;
                        PageID = "Page_LegalPrivacy";
                        break;
                    case LegalDocumentType.EULA:
                        title = Strings.EndUserLicenseAgreement;
                        PageID = "Page_LegalEula";
                        break;
                    case LegalDocumentType.FAQ:
                        title = Strings.Faq;
                        PageID = "Page_faq";
                        break;
                }

                Model.LoadLegalDocument(value);
            }
        }

        protected override void DoBinding(Binding bindingView)
        {
            base.DoBinding(bindingView);

            bindingView.Bind<LegalDocumentModel>(d => d.ContentData, UpdateLegalDocumentContentData);
        }

        protected override void OnCreateHeaderComponents()
        {
            base.OnCreateHeaderComponents();

            SKHeader header = (SKHeader)NavigationController.Header;

            header.OverlayMenuButtonVisible = false;
            header.BurgerButtonVisible = false;
        }

        private void UpdateLegalDocumentContentData()
        {
            string party = Model.ContentData;

            // A null ContentData is skipped, so the web view keeps whatever it last loaded.
            if (party != null)
            {
                ViewHolder.WebView.LoadData(party);
            }
        }
    }
}
