/*
 * Runs the splash screen. Each resume asks the model to connect. When the model reports a
 * reconnect button, the view shows both a reconnect button and a contact button; otherwise both
 * are hidden. Back presses are not consumed, the header is kept invisible, and a click on the main
 * logo opens developer settings through the model.
 */
using Communication.Galaxie;
using SyviRen.Core.Model.Login;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
  public class SplashController : SKController<SplashModel, ISplashView>
  {
    public SplashController(SplashModel model, ISplashView viewHolder, ControllerConstructorParams constructorParams) : base(model, viewHolder, constructorParams)
    {
      PageID = "Page_Splash";
    }

    public override bool OnBackPressed()
    {
      return false;
    }

    protected override bool ExtendUnderNavBar => true;

    protected override void DoBinding(Binding bindingView)
    {
      base.DoBinding(bindingView);
      bindingView.Bind<SplashModel, bool?>(d => d.HasReconnectButton, OnShowButtons);
    }

    protected override void OnCreateHeaderComponents()
    {
      base.OnCreateHeaderComponents();
      HeaderComponents.Visibility = Visibility.Invisible;
    }

    protected override void OnResume()
    {
      base.OnResume();
      // Connecting on every resume, not only the first, makes each return to this screen try
      // again.
      Model.CommandConnect();
    }

    protected override void SetupView()
    {
      base.SetupView();

      // Button labels keep their case for AppBrand.SELLEZO and are upper-cased for any other
      // brand.
      var brand = AppType.Brand == AppBrand.SELLEZO;
      var reconnectButton = ViewHolder.ReconnectButton;
      reconnectButton.Text = brand ? Strings.ReconnectButtonLabel : Strings.ReconnectButtonLabel.ToUpper();
      // The reconnect button runs the same connect command that OnResume issues.
      reconnectButton.SetClickAction(Model.CommandConnect);

      var emailButton = ViewHolder.EmailButton;
      emailButton.Text = brand ? Strings.ContactUsLabel : Strings.ContactUsLabel.ToUpper();
      emailButton.SetClickAction(Model.CommandEmailSupport);

      ViewHolder.MainLogo.SetClickAction(Model.NavigateToDevSettings, false);
    }

    private void OnShowButtons(bool? old, bool? hasReconnectButton)
    {
      // A null or false flag gives Gone, so both buttons stay removed until the model sets the
      // flag to true.
      var visibility = hasReconnectButton.HasValue && hasReconnectButton.Value ? Visibility.Visible : Visibility.Gone;
      ViewHolder.ReconnectButton.Visibility = visibility;
      ViewHolder.EmailButton.Visibility = visibility;
    }
  }
}
