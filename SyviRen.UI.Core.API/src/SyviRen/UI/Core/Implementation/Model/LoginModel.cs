/*
 * Decides where the app goes after a log-on. Guest log-ons first create a guest account and run
 * ContinueLogOnNavigation again once that succeeds, reporting a failure through OnNavigationFail.
 * Other log-ons go through CompleteLogOn, which picks the first pending step among EULA, special
 * offers, first-run onboarding, product registration and an account or subscription suggestion.
 * With none pending, it restores the saved song queue and opens the tab menu. The static flags are
 * shared by every instance, and the one-shot flags are cleared when they are acted on.
 */
using SyviRen.Core.API;
using SyviRen.Core.API.Parameters;
using SyviRen.UI.Core.API;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using System;
using System.Linq;

namespace SyviRen.UI.Core.Implementation.Model
{
  /// <summary>
  /// Login model
  /// </summary>
  public abstract class LoginModel : LoadingModel
  {
    #region Instance Variables

    private readonly IRequestDefaultValues defaultValues;

    private readonly IGuestID guestID;

    private readonly ISongQueue songQueue;

    /// <summary>
    /// Latest guest log-on promise; each CreateGuestAccount call replaces it.
    /// </summary>
    private Promise<CyrodorVoid, Communication.API.Model.Error> createGuestAccountPromise;

    #endregion // Instance Variables

    /// <summary>
    /// Starts as a no-op, so invoking it never meets a null delegate even with no subscribers.
    /// </summary>
    private Action<Communication.API.Model.Error> onNavigationFail = _ => { };

    #region Constructors and Destructor

    protected LoginModel(
      IUIThreadQueue uiThread,
      IRequestDefaultValues defaultValues,
      ISongQueue songQueue,
      IAlertMessage alertMessage,
      ICommandManager commandManager,
      IRemoteQuery remoteQuery,
      ILogEvents logEvents,
      IAccount account,
      AppSettings appSettings,
      IAccountManager accountManager,
      IGuestID guestID,
      IFeatureService featureService,
      IUserPreference userPreference
      )
      : base(uiThread)
    {
      this.defaultValues = this.InstanceHolder.Hold(defaultValues);
      this.songQueue = this.InstanceHolder.Hold(songQueue);
      this.guestID = this.InstanceHolder.Hold(guestID);
      this.AlertMessage = this.InstanceHolder.Hold(alertMessage);
      this.CommandManager = this.InstanceHolder.Hold(commandManager);
      this.RemoteQuery = this.InstanceHolder.Hold(remoteQuery);
      this.LogEvents = this.InstanceHolder.Hold(logEvents);
      this.Account = this.InstanceHolder.Hold(account);
      this.AppSettings = this.InstanceHolder.Hold(appSettings);
      this.AccountManager = this.InstanceHolder.Hold(accountManager);
      this.FeatureService = this.InstanceHolder.Hold(featureService);
      this.UserPreference = this.InstanceHolder.Hold(userPreference);
    }
    #endregion // Constructors and Destructor

    #region Protected Static Instance Properties
    /// <summary>
    /// Set to false by LoadSavedDataAndNavigateToTabMenu once the tab menu is reached.
    /// </summary>
    public static bool IsInLoginFlow { get; protected set; } = true;

    /// <summary>
    /// These flags are static, so a value set through one instance is seen by the next;
    /// CompleteLogOn clears the registration and suggestion flags when it acts on them.
    /// </summary>
    protected static bool IsNewAccount { get; set; }

    protected static bool IsRegistrationRequested { get; set; }

    protected static bool ShouldSuggestAccountCreationOrSubscribe { get; set; }


    #endregion //Static Instance Properties

    #region Protected Instance Properties
    protected IAccount Account { get; }
    protected IAccountManager AccountManager { get;}

    protected IAlertMessage AlertMessage { get; }

    protected AppSettings AppSettings { get; }

    protected ICommandManager CommandManager { get; }

    protected IFeatureService FeatureService { get; }

    protected ILogEvents LogEvents { get; }

    protected IRemoteQuery RemoteQuery { get; }

    protected IUserPreference UserPreference { get; }
    #endregion // Protected Instance Properties

    #region Public Instance Properties

    /// <summary>
    /// Triggered when something went wrong
    /// </summary>
    protected event Action<Communication.API.Model.Error> OnNavigationFail
    {
      // Contains compares delegates by target and method, so the same method on another instance
      // is still added.
      add
      {
        //Don't add again if already added
        if (!this.onNavigationFail.GetInvocationList().Contains(value))
          this.onNavigationFail += value;
      }
      remove
      {
        this.onNavigationFail -= value;
      }
    }
    #endregion // Public Instance Properties

    #region Methods
    public virtual void ContinueLogOnNavigation()
    {
      // Guest log-ons must create the guest account first; a successful promise calls back into
      // this method.
      if (this.Account.LogOnType == Communication.API.LogOnType.GUEST)
      {
        this.CreateGuestAccount();
        return;
      }
      this.CompleteLogOn();
    }
    public void SaveOnboardingDone(bool done)
    {
      IUserPreferenceEditor editor = this.UserPreference.Edit();
      // Stored under the key CompleteLogOn reads to decide on first-run onboarding.
      editor.SetBool("onboardingDone", done);
      editor.ApplyChanges();
    }

    protected override void Dispose(bool disposing)
    {
      // Resets to a no-op so the disposed model drops its subscribers without leaving the delegate
      // null.
      if (disposing)
        this.onNavigationFail = _ => { };
      base.Dispose(disposing);
    }

    private void CompleteLogOn()
    {
      const Communication.API.SessionProperties eulaFlag = Communication.API.SessionProperties.EULA_TO_BE_AGREED;
      const Communication.API.SessionProperties specialOffersFlag =
        Communication.API.SessionProperties.SPECIAL_OFFERS_TO_BE_AGREED;

      Communication.API.SessionProperties sessionProperties = this.Account.SessionProperties;

      // Checks run in a fixed order, and the first match navigates and returns; a session with
      // both flags set goes to the EULA first.
      if (sessionProperties.HasFlag(eulaFlag))
      {
        this.CommandManager.NavigateToEulaAgreement();
        return;
      }

      if (sessionProperties.HasFlag(specialOffersFlag))
      {
        this.CommandManager.NavigateToSpecialOffersAgreement();
        return;
      }

      // The flag is saved on first run even when no onboarding is shown, so only single sign-on
      // users see onboarding, and only once.
      if (!this.UserPreference.GetBool("onboardingDone", false))
      {
        this.SaveOnboardingDone(true);
        if (Account.LogOnType == Communication.API.LogOnType.SINGLE_SIGNON)
        {
          this.CommandManager.NavigateToOnboarding();
          return;
        }
      }

      // One-shot: the flag is cleared before navigating, so the next CompleteLogOn goes on past
      // registration.
      if (IsRegistrationRequested)
      {
        IsRegistrationRequested = false;
        this.CommandManager.NavigateToProductRegistration();
        return;
      }

      // Also one-shot; without the subscriptions feature and without single sign-on, it falls
      // through to the tab menu.
      if (ShouldSuggestAccountCreationOrSubscribe)
      {
        ShouldSuggestAccountCreationOrSubscribe = false;
        if (FeatureService.HasFeature(Communication.API.Feature.SUBSCRIPTIONS))
        {
          this.CommandManager.NavigateToSubscribeSuggestion();
          return;
        }
        else if (Account.LogOnType == Communication.API.LogOnType.SINGLE_SIGNON)
        {
          this.CommandManager.NavigateToCreateAccountSuggestion();
          return;
        }
      }
      this.LoadSavedDataAndNavigateToTabMenu();
    }

    private void CreateGuestAccount()
    {
      // On success the guest path re-enters ContinueLogOnNavigation; on failure the error goes to
      // the OnNavigationFail subscribers.
      this.createGuestAccountPromise = this.AccountManager.GuestModeLogOn(this.guestID.GetId());
      this.createGuestAccountPromise.OnThen += this.OnCreateGuestAccountDone;
      this.createGuestAccountPromise.OnOtherwise += this.OnLogOnNavigationFail;
    }

    private void LoadSavedDataAndNavigateToTabMenu()
    {
      LoginModel.IsInLoginFlow = false;
      this.LogEvents.SetUserProperties("subscription_status", this.Account.SubscriptionPlan == Communication.API.SubscriptionPlan.FREE ? "free" : "paid");
      // A new account has no saved queue to restore, so it goes straight to the tab menu.
      if (LoginModel.IsNewAccount)
      {
        LoginModel.IsNewAccount = false;
        this.CommandManager.NavigateToTabMenu();
        return;
      }

      // Fetches the songs for the saved queue IDs so the queue can be rebuilt.
      Promise<Communication.API.Model.KaraokeSongList, Communication.API.Model.Error> promise =
        this.RemoteQuery.KaraokeGet(AppSettings.LoadSongQueueSongIdList(), this.defaultValues.DefaultKaraokeSongOption);

      promise.OnThen += karaokeSongList =>
      {
        this.songQueue.Clear();
        CommandManager.SkipAutoPlayNextSong = true;
        // The start index is the queue's Songs.Count after Clear plus the saved current index.
        this.songQueue.Load(karaokeSongList.KaraokeSongs, this.songQueue.Songs.Count + AppSettings.LoadSongQueueCurrentSongIndex());
        LogEventIntItem count = new LogEventIntItem("count", this.songQueue.Songs.Count);
        LogEvents.MakeSimpleLogEvent("SongQueueCount", new System.Collections.Generic.List<ILogEventItem>() { count });
      };

      promise.OnOtherwise += error => { this.AlertMessage.Display(error); };

      // Runs on both success and failure, so the tab menu always opens; a failure also shows an
      // alert.
      promise.OnAlways += () =>
      {
        this.CommandManager.NavigateToTabMenu();
      };
    }

    private void OnCreateGuestAccountDone(CyrodorVoid sVoid = null)
    {
      this.ContinueLogOnNavigation();
    }
    private void OnLogOnNavigationFail(Communication.API.Model.Error error)
    {
      this.onNavigationFail(error);
    }
    #endregion // Methods
  }
}
