using Communication.Galaxie;
using SyviRen.Core.Accounts;
using SyviRen.Core.Navigation;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Threading;
using System.ComponentModel;
using SyviRen.Core.Logging;

namespace SyviRen.Core.Model
{
    /// <summary>
    /// The model for the tab menu page.
    /// </summary>
    public class TabMenuModel : LoadModel
    {
        /// <summary>
        /// The service for handling the current user account.
        /// </summary>
        private readonly IAccount account;

        /// <summary>
        /// The service for handling user accounts.
        /// </summary>
        private readonly IAccountManager accountManager;

        /// <summary>
        /// The command manager service.
        /// </summary>
        private readonly ICommandManager commandManager;

        /// <summary>
        /// The event logging service.
        /// </summary>
        private readonly ILogEvents logEvents;

        /// <summary>
        /// True if the user is subscribed to Karaoke, false otherwise.
        /// </summary>
        private bool isSubscribed;

        /// <summary>
        /// True if the user is a guest, false otherwise.
        /// </summary>
        private bool isGuest;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabMenuModel"/> class.
        /// </summary>
        /// <param name="uiThread">The threading message queue.</param>
        /// <param name="account">The account management service.</param>
        /// <param name="accountManager">The account service.</param>
        /// <param name="commandManager">The command manager service.</param>
        /// <param name="logEvents">The event logging service.</param>
        public TabMenuModel(
            IUIThreadQueue uiThread,
            IAccount account,
            IAccountManager accountManager,
            ICommandManager commandManager,
            ILogEvents logEvents)
            : base(uiThread)
        {       
            // InstanceHolder.Hold wraps every injected service before it is stored; the model
            // never touches the raw arguments afterwards.
            this.account = InstanceHolder.Hold(account);
            this.accountManager = InstanceHolder.Hold(accountManager);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.logEvents = InstanceHolder.Hold(logEvents);
        }

        /// <summary>
        /// Gets a value indicating whether the user is subscribed to Karaoke or not.
        /// </summary>
        public bool IsSubscribed
        {
            get => this.isSubscribed;

            private set
            {
                // Raising PropertyChanged only on a real change keeps the menu from redrawing each
                // time the account repeats the same plan.
                if (value != this.isSubscribed)
                {
                    this.isSubscribed = value;
                    this.NotifyPropertyChanged(nameof(this.IsSubscribed));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is a guest or not.
        /// </summary>
        public bool IsGuest
        {
            get => this.isGuest;

            private set
            {
                if (value != this.isGuest)
                {
                    this.isGuest = value;
                    this.NotifyPropertyChanged(nameof(this.IsGuest));
                }
            }
        }

        /// <summary>
        /// Logs the user off the application.
        /// </summary>
        public void LogOff()
        {
            // While a log-off is already loading, further taps are ignored, so the account manager
            // is asked to log off at most once per pass.
            if (this.Status != LoadingStatus.Loading)
            {
                this.Status = LoadingStatus.Loading;
                this.UIThread.Post(() =>
                {
                    // A default LogOnType means no session exists, so there is nothing to end on
                    // the server and the splash navigation runs straight away.
                    if (this.account.LogOnType != default(LogOnType))
                    {
                        var result = this.accountManager.LogOff();
                        // OnAlways is used so the user reaches the splash screen whether the
                        // server log-off succeeds or fails.
                        result.OnAlways += this.LogOffCompleted;
                    }
                    else
                    {
                        this.LogOffCompleted();
                    }
                });
            }
        }

        /// <summary>
        /// Subscribes before seeding the two flags, so a change raised by the account after this
        /// point still updates the menu.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            this.account.PropertyChanged += this.OnAccountPropertyChanged;
            // Only Premium and PremiumTrial count as subscribed.
            this.IsSubscribed = this.account.SubscriptionPlan == SubscriptionPlan.Premium || this.account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;
            this.IsGuest = this.account.LogOnType == LogOnType.GuestMode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks from the account, which can outlive this model, so the handler does not
                // keep a disposed menu alive.
                this.account.PropertyChanged -= this.OnAccountPropertyChanged;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Status is set to Done last, after navigation has been requested, so the loading state
        /// covers the whole hand-off to the splash screen.
        /// </summary>
        private void LogOffCompleted()
        {
            this.logEvents.MakeSimpleLogEvent("LogOut");
            this.commandManager.NavigateToSplash();
            this.Status = LoadingStatus.Done;
        }

        private void OnAccountPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only the plan and the log-on type matter to the menu; other account properties are
            // ignored.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(this.account.SubscriptionPlan):
                    this.IsSubscribed = this.account.SubscriptionPlan == SubscriptionPlan.Premium || this.account.SubscriptionPlan == SubscriptionPlan.PremiumTrial;
                    break;
                case nameof(this.account.LogOnType):
                    this.IsGuest = this.account.LogOnType == LogOnType.GuestMode;
                    break;
            }
        }
    }
}
