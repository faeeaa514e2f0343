/*
 * Turns communication errors into dialogs and keeps the same error type from popping up more than
 * once per short time window. Display logs every error, then asks CanShowPopup whether that error
 * type is allowed right now, then uses a switch to pick a dialog layout for the type; many types
 * produce no dialog at all. If a layout was picked, it may gain an error-detail button and is
 * handed to the dialog presenter. The per-type timestamps in lastPopupShownByDate are shared
 * across calls, and CanShowPopup records the time even when the switch then shows nothing.
 */
using System;
using System.Collections.Generic;
using SyviRen.UI.Core.API;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;

namespace SyviRen.UI.Core.Implementation
{
    /// <summary>
    /// Holds three collaborators plus the throttle map; the only mutable state besides
    /// DisplayAllAlertMessage is the per-type timestamp dictionary.
    /// </summary>
    internal class AlertMessage : IAlertMessage, IDisposable
    {
        /// <summary>
        /// Throttle window in seconds; CanShowPopup compares with a strict greater-than, so a
        /// repeat exactly 1.0 second later is still blocked.
        /// </summary>
        internal static readonly int SAME_ERRORTYPE_SHOWN_DELAY_SECONDS = 1;

        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly ISystemTimeProvider timeProvider;

        /// <summary>
        /// A single button instance is reused as the OK button of every dialog this class builds.
        /// </summary>
        private readonly DialogButton okButton = new DialogButton(Resources.Strings.OKLabel);
        /// <summary>
        /// One entry per error type ever passed to Display; entries are overwritten, never removed,
        /// so the map grows only up to the number of distinct ErrorType values.
        /// </summary>
        private readonly IDictionary<ErrorType, DateTime> lastPopupShownByDate =
            new Dictionary<ErrorType, DateTime>(new EnumComparator<ErrorType>());

        /// <summary>
        /// Each dependency is required, and a null argument throws ArgumentNullException before any
        /// field is used.
        /// </summary>
        public AlertMessage(ICommandManager commandManager, ISystemTimeProvider timeProvider,
                            IDialogPresenter dialogPresenter)
        {
            this.commandManager = commandManager ?? throw new ArgumentNullException(nameof(commandManager));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
        }

        /// <summary>
        /// Defaults to false; when set, Display adds a second, generic dialog for every error that
        /// passes the throttle, whatever its type.
        /// </summary>
        public bool DisplayAllAlertMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only when a type-specific dialog was shown; the extra
        /// DisplayAllAlertMessage dialog does not change the result. A null error throws
        /// NullReferenceException on the first line, since error.ErrorType is read there.
        /// </summary>
        public virtual bool Display(Error error)
        {
            Logs.Error(GetType().Name + " - ErrorType:" + error.ErrorType + ", " + error.Message, "sk_communication");
            // The throttle runs before the switch, so a blocked error shows nothing, not even the
            // DisplayAllAlertMessage dialog, and returns false.
            if(!CanShowPopup(error.ErrorType))
                return false;

            // builder stays null for every case that only breaks; that null is what later decides
            // whether anything type-specific is shown.
            var hasBeenDisplayed = false;
            SystemDialogBuilder builder = null;
            var showLogInfoButton = false;

            switch(error.ErrorType)
            {
                // All these types fall through to a single break, so they are logged and throttled
                // but never shown as a dialog.
                case ErrorType.EMAIL_SEND_FAILED:
                case ErrorType.USERNAME_NOT_FREE:
                case ErrorType.SERVICE_PAYMENT_NOT_AVAILABLE:
                case ErrorType.EMAIL_ADDRESS_ALREADY_USED:
                case ErrorType.CREDITCARD_PAYMENT_VALIDATION_ERROR:
                case ErrorType.PAYMENT_FAILED_TO_PROCESS:
                case ErrorType.PHYSICAL_CARD_ID_NOT_AVAILABLE:
                case ErrorType.PHYSICAL_CARD_ACCOUNT_TYPE_NOT_ALLOWED:
                case ErrorType.PHYSICAL_CARD_USER_ALREADY_HAVE_THIS_PHYSICAL_CARD:
                case ErrorType.LOCATION_MUST_BE_DEFINED:
                case ErrorType.BRANDING_INVALID:
                case ErrorType.ROOM_ALREADY_OPEN:
                case ErrorType.BILLING_COUNTRY_INVALID_OR_NEEDED:
                case ErrorType.CITY_INVALID_OR_NEEDED:
                case ErrorType.SONG_QUOTA_OR_SESSIONS_PER_QUOTA_QUOTA_REACHED:
                case ErrorType.UNAUTHORIZED_PAYMENT_BUSINESS_RULE:
                case ErrorType.CGU_MUST_BE_ACCEPTED:
                case ErrorType.INVALID_VOUCHER:
                case ErrorType.UPGRADE_ACCOUNT_FAILED:
                case ErrorType.UNSUPPORTED_OPERATING_SYSTEM_OR_APP_VERSION:
                case ErrorType.SESSION_ROOM_STILL_OPENED:
                case ErrorType.EXCEED_SINGER_LIMIT_ON_CURRENT_SESSION:
                case ErrorType.NO_COMMUNITY_CONTENT:
                case ErrorType.FEATURE_IS_NOT_SUPPORTED_UNDER_VERSION:
                case ErrorType.SONG_FAVOURITES_QUOTA_REACHED:
                case ErrorType.SONG_ARCHIVES_QUOTA_REACHED:
                case ErrorType.NO_STREAM_ERROR:
                case ErrorType.BROKER_NOT_READY_TO_BROADCAST:
                case ErrorType.PHYSICAL_CARD_ID_TOO_LONG:
                case ErrorType.CREDITCARD_PAYMENT_REDIRECT_NEEDED:
                case ErrorType.REFUND_PAYMENT_CREATION_FAILED:
                case ErrorType.ADD_PAYMENT_METHOD_FAILED:
                case ErrorType.INTERNAL:
                case ErrorType.FAILED_TO_CHANGE_PIN:
                case ErrorType.ACCOUNT_IS_ALREADY_ACTIVATED:
                case ErrorType.ACCOUNT_IS_EXPIRED:
                case ErrorType.PAYPAL_PAYMENT_VALIDATION_ERROR:
                case ErrorType.ENVIRONMENT_MISMATCH:
                case ErrorType.PHYSICAL_CARD_CAN_BE_ACTIVATED_BY_ADMIN_ONLY:
                case ErrorType.ADVANCED_CONCURRENT_TOKEN_MAXIMUM_REACHED:
                case ErrorType.NO_FREE_PLAYLIST:
                case ErrorType.CANNOT_ADD_MORE_SONGS_TO_PLAYLIST:
                case ErrorType.YOUR_ACCOUNT_IS_ON_PAUSE:
                case ErrorType.SESSION_MAX_CONTINUOUS_DURATION_MUST_BE_STRICTLY_SUPERIOR_TO_15_MINUTES:
                case ErrorType.SESSION_MAX_CONTINUOUS_DURATION_MUST_BE_EQUAL_OR_LOWER_TO_4H:
                case ErrorType.SESSION_MAX_MULTI_DURATION_MUST_BE_STRICTLY_SUPERIOR_TO_15_MINUTES:
                case ErrorType.SESSION_MAX_MULTI_DURATION_MUST_BE_EQUAL_OR_LOWER_TO_4H:
                case ErrorType.USER_MUST_NOT_HAVE_HIGH_RISK_OF_CHARGEBACK:
                case ErrorType.GRACE_PERIOD_NOT_AVAILABLE:
                case ErrorType.OPERATOR_SERVICE_CODE_NOT_AVAILABLE:
                case ErrorType.OPERATOR_SUBSCRIPTION_INFO_MISSING:
                case ErrorType.OPERATOR_SUBSCRIPTION_GONE:
                case ErrorType.OPERATOR_REFERENCE_RESOURCE_INFO_MISSING:
                case ErrorType.OPERATOR_REFERENCE_RESOURCE_GONE:
                case ErrorType.SUBSCRIPTION_ALREADY_EXIST:
                case ErrorType.OPERATOR_UNKNOWN_ERROR:
                case ErrorType.SONG_ARCHIVES_NBDOWNLOADS_QUOTA_REACHED:
                case ErrorType.NODE_ID_CANNOT_BE_USED_ANYMORE:
                case ErrorType.DOWNLOADS_OR_ARCHIVES_ONLY_GRANTED_FOR_EVENTS:
                case ErrorType.DOWNLOADS_QUOTA_REACHED:
                case ErrorType.PREPAID_CARD_ALREADY_USED:
                case ErrorType.RECHARGE_REQUIRED:
                case ErrorType.OPERATION_ALREADY_PERFORMED:
                case ErrorType.FORBIDDEN:
                case ErrorType.PAYMENT_DISABLED_FOR_COMPANY_USERS:
                case ErrorType.FAILURE_TO_IDENTIFY_IN_APP_APPLE_SUBSCRIPTION:
                case ErrorType.MEDIA_NOT_AUTHORIZED_ON_CLIENT:
                case ErrorType.MEDIA_NOT_AUTHORIZED:
                case ErrorType.PREMIUM_UPGRADE_IS_EXPIRED_TRY_BACK_AGAIN:
                case ErrorType.INVALID_KEY:
                case ErrorType.INVALID_FIDELTIY_NAME:
                case ErrorType.TENANT_LICENSE_EXPIRED:
                case ErrorType.USE_WITH_PHYSICAL_CARD_DISABLED:
                case ErrorType.AGIP_NETWORK_FAILURE:
                case ErrorType.YOUR_ACCOUNT_IS_PENDING_OF_PAYMENT:
                case ErrorType.CANNOT_REFUND_PENDING_CHARGES:
                case ErrorType.CANNOT_STOP_AUTOMATIC_RECHARGE_USER_THROUGH_STOP_OPERATOR_SUBSCRIPTION:
                    // Case not handled on purpose
                    break;
                // NO_ERROR still reaches here only after CanShowPopup has stamped its time.
                case ErrorType.NO_ERROR:
                    break;

                // Generic network failures share a fixed title and message and are among the few
                // cases that may get an error-detail button.
                case ErrorType.UNDEFINED_ERROR:
                case ErrorType.CONNECTION_FAILED:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.NetworkErrorTitle)
                        .SetMessage(Resources.Strings.NetworkErrorMessageWithDetails)
                        .AddButton(okButton);
                    showLogInfoButton = true;
                    break;

                case ErrorType.DIGEST_MISMATCHED:
                    break;
                case ErrorType.FAILED_TO_SEND_SMS:
                    break;
                case ErrorType.FAILURE_TO_IDENTIFY_SUBSCRIBER:
                    break;
                case ErrorType.INVALID_OR_EXPIRED_ANDROID_IAB_RECEIPT:
                    break;
                case ErrorType.INVALID_OR_EXPIRED_IN_APP_APPLE_SUBSCRIPTION:
                    break;
                case ErrorType.INVALID_OR_EXPIRED_IOS_IAB_RECEIPT:
                    break;
                // Unlike the network cases, this dialog shows the error's own message text rather
                // than a resource string.
                case ErrorType.IN_APP_BILLING_SERVICE_UNAVAILABLE:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.Error)
                        .SetMessage(error.Message)
                        .AddButton(okButton);
                    break;

                case ErrorType.INVALID_CLIENT_MESSAGE:
                    break;
                case ErrorType.INVALID_SIGNATURE:
                    break;
                case ErrorType.INVALID_ULTRALIGHT:
                    break;
                case ErrorType.JSON_MISSING_ELEMENT:
                    break;
                case ErrorType.MAXIMUM_LOGIN_ATTEMPT:
                    break;
                case ErrorType.MAXIMUM_PRICE_SIZE_REACHED:
                    break;
                case ErrorType.PAYMENT_FAILED_TO_UPDATE:
                    break;
                case ErrorType.REMOTE_CONTROLLER_ALREADY_EXISTS:
                    break;
                case ErrorType.REMOTE_CONTROLLER_ALREADY_USED:
                    break;
                case ErrorType.REMOTE_CONTROLLER_EXTERNALIZATION_UNAVAILABLE:
                    break;
                case ErrorType.REMOTE_CONTROLLER_PARAMETERS_INVALID:
                    break;
                case ErrorType.REMOTE_CONTROLLER_URL_MISSING:
                    break;
                case ErrorType.REMOTE_CONTROLLER_VERSION_INVALID:
                    break;
                case ErrorType.REPETITION_JSON_FIELD:
                    break;
                // Uses the same layout as the connection failures, including the detail button.
                case ErrorType.SERIALIZATION_ERROR:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.NetworkErrorTitle)
                        .SetMessage(Resources.Strings.NetworkErrorMessageWithDetails)
                        .AddButton(okButton);
                    showLogInfoButton = true;
                    break;
                // Shows the message carried by the error itself, like the in-app billing case.
                case ErrorType.BUSY_SERVICE:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.Error)
                        .SetMessage(error.Message)
                        .AddButton(okButton);
                    break;

                // Two buttons: the store button runs commandManager.GoToStore when pressed and is
                // added before OK, so it comes first in the dialog.
                case ErrorType.OUTDATED_CLIENT_VERSION:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.OutdatedClientVersionErrorTitle)
                        .SetMessage(Resources.Strings.OutdatedClientVersionErrorMessage)
                        .AddButton(new DialogButton(Resources.Strings.GoToStore, action: commandManager.GoToStore))
                        .AddButton(okButton);
                    break;

                // Any ErrorType value without its own case label, including an integer cast to the
                // enum that names no member, throws here. The throttle timestamp has already been
                // recorded by then.
                default:
                    throw new ArgumentOutOfRangeException("AlertMessage.Display - Type: " + error.ErrorType + " is not supported.");

                case ErrorType.RESPONSE_SIGNATURE_TOO_OLD:
                    break;
                case ErrorType.SESSION_CLOSED:
                    break;
                case ErrorType.SESSION_EXPIRED:
                    break;
                case ErrorType.SESSION_INVALID_PIN:
                    break;
                case ErrorType.SESSION_NOT_FOUND:
                    break;
                case ErrorType.SESSION_NOT_OPEN:
                    break;
                case ErrorType.SESSION_STILL_IN_PROGRESS:
                    break;
                case ErrorType.SHIM_API_ERROR:
                    break;
                case ErrorType.SHIM_PARAMETERS_ERROR:
                    break;
                case ErrorType.SONG_AVAILABLE_ONLY_FOR_MEMBER:
                    break;
                case ErrorType.SUBSCRIPTION_EXPIRED:
                    break;
                case ErrorType.TOO_MANY_CONNECTIONS:
                    break;
                case ErrorType.UNKNOWN_OPERATION:
                    break;
                case ErrorType.USER_ALREADY_EXIST:
                    break;
                case ErrorType.USER_ALREADY_JOINED_SESSION:
                    break;
                case ErrorType.USER_CANCELLED_PAYMENT:
                    break;
                case ErrorType.USER_DELETED:
                    break;
                // SSL failures get their own title and message but, like the network cases, allow
                // an error-detail button.
                case ErrorType.SSL_ERROR:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.SSLErrorTitle)
                        .SetMessage(Resources.Strings.SSLErrorMessage)
                        .AddButton(okButton);
                    showLogInfoButton = true;
                    break;
                case ErrorType.USER_DISABLED:
                    break;
                case ErrorType.USER_INVALID_LOGIN_COUPLE:
                    break;
                case ErrorType.USER_INVALID_USERNAME:
                    break;
                case ErrorType.USER_MUST_BE_CONNECTED:
                    break;
                case ErrorType.USER_NOT_REGISTERED:
                    break;
                case ErrorType.USER_PAYMENT_INFORMATION_REQUIRED:
                    break;
                case ErrorType.CLOSED_SESSION_IN_PROGRESS:
                    break;
                case ErrorType.UNDERAGE_FORBIDDEN:
                    break;
                // Both duplicate-account types show the same resource message.
                case ErrorType.USERNAME_IS_ALREADY_IN_USE:
                case ErrorType.USER_EMAIL_ALREADY_EXISTS:
                    builder = new SystemDialogBuilder()
                        .SetTitle(Resources.Strings.Error)
                        .SetMessage(Resources.Strings.UserAlreadyExistMessage)
                        .AddButton(okButton);
                    break;
                case ErrorType.USER_DOES_NOT_EXIST:
                    break;
                case ErrorType.USER_WRONG_CURRENT_PASSWORD:
                    break;
                case ErrorType.VALUE_TOO_LARGE:
                    break;
                case ErrorType.VALUE_TOO_SMALL:
                    break;
                case ErrorType.MISSING_PARAMETER:
                    break;
                case ErrorType.ADVANCED_VALUE_TOO_SMALL:
                    break;
                case ErrorType.ADVANCED_VALUE_TOO_LARGE:
                    break;
                case ErrorType.ADVANCED_VALUE_OUT_OF_BOUNDS:
                    break;
                case ErrorType.SONG_AVAILABLE_ONLY_FOR_PREMIUM:
                    break;
                case ErrorType.ADVANCED_INVALID_FORMAT:
                    break;
                case ErrorType.DATA_CORRUPTION:
                    break;
                case ErrorType.FEATURE_RESTRICTED_BY_OPERATOR:
                    break;
                case ErrorType.GET_ROUTING_ID_FAILED:
                    break;
                case ErrorType.PARTNER_ID_MISSING_FOR_NEW_ACCOUNT:
                    break;
                case ErrorType.SONG_AVAILABLE_ONLY_FOR_PREMIUM_PLUS:
                    break;
                case ErrorType.PACKAGE_NOT_AVAILABLE_ON_STORE:
                    break;
                case ErrorType.MEDIA_NOT_VALID:
                    break;
                case ErrorType.RECEIPT_VERIFICATION_FAILED:
                    break;
            }

            // Only the cases that assigned a builder reach this block.
            if(null != builder)
            {
                hasBeenDisplayed = true;

                // The detail button is offered only for cases that set showLogInfoButton
                // (UNDEFINED_ERROR, CONNECTION_FAILED, SERIALIZATION_ERROR, SSL_ERROR) and only
                // when the error carries log info. It is added after OK, so it is the last button.
                if(showLogInfoButton && null != error.LogErrorInfo)
                {
                    builder.AddButton(MakeErrorDetailButton(error.LogErrorInfo));
                }

                dialogPresenter.Show(builder.Build());
            }

            // Runs after any type-specific dialog, so with this flag set a single error can open
            // two dialogs.
            if(DisplayAllAlertMessage)
            {
                // Ordinal search for the text "at ". Its only effect is to choose between an empty
                // message and a truncated one.
                var locatedAtBeginOfCallStack = error.Message.IndexOf("at ", StringComparison.Ordinal);
                // If "at " is absent the length is 0 and the dialog message is empty. Otherwise
                // the message is cut to at most 200 characters: a 350-character message keeps its
                // first 200, and a 50-character one stays whole.
                var abbreviateMessage = error.Message.Substring(0, locatedAtBeginOfCallStack == -1
                    ? 0
                    : Math.Min(error.Message.Length, 200));
                builder = new SystemDialogBuilder()
                    .SetTitle(Resources.Strings.Error)
                    .SetMessage(abbreviateMessage)
                    .AddButton(okButton);

                dialogPresenter.Show(builder.Build());
            }

            return hasBeenDisplayed;
        }

        /// <summary>
        /// The lambda captures errorInfo, so the detail text is built only when the button is
        /// pressed, not when the dialog is created.
        /// </summary>
        public DialogButton MakeErrorDetailButton(Communication.ErrorLogger.ErrorLogs.LogErrorInfo errorInfo)
        {
            return new DialogButton(Resources.Strings.ErrorDetails, action: () => { ShowErrorDetail(errorInfo); });
        }

        /// <summary>
        /// Opens a separate dialog on top of the one holding the detail button. Its text comes from
        /// GetErrorDetailString at the time of the call.
        /// </summary>
        public void ShowErrorDetail(Communication.ErrorLogger.ErrorLogs.LogErrorInfo errorInfo)
        {
            var builder = new SystemDialogBuilder()
                .SetTitle(Resources.Strings.Error)
                .SetMessage(errorInfo.GetErrorDetailString())
                .AddButton(okButton);

            dialogPresenter.Show(builder.Build());
        }

        #region IDisposable Support

        /// <summary>
        /// Standard dispose pattern; it calls the virtual overload and suppresses finalization so
        /// subclasses can hook cleanup into Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases nothing here; subclasses may override it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion

        /// <summary>
        /// Decides per error type whether a dialog may appear and stamps the current time whenever
        /// it answers true. Example with repeats every 0.5 s: t=0 is true (first seen), t=0.5 is
        /// false, t=1.0 is false (1.0 is not greater than 1), and t=1.5 is true, stamped from t=0.
        /// </summary>
        private bool CanShowPopup(ErrorType type)
        {
            // The time comes from the injected provider rather than the system clock directly, so
            // the window follows whatever that provider returns.
            var now = timeProvider.Now();

            if (lastPopupShownByDate.ContainsKey(type))
            {
                // TotalSeconds is fractional, so sub-second gaps such as 0.4 are compared exactly
                // against the one-second window.
                var decimalDelay = (now - lastPopupShownByDate[type]).TotalSeconds;
                // A negative gap means the provider's clock went back before the stored time; the
                // popup is then allowed and the stamp reset, so the type cannot stay blocked
                // indefinitely.
                if (decimalDelay > SAME_ERRORTYPE_SHOWN_DELAY_SECONDS || decimalDelay < 0 /*Catch bug by showing dialog*/)
                {
                    lastPopupShownByDate[type] = now;
                    return true;
                }
                // A blocked call leaves the stored time unchanged, so the window always counts
                // from the last allowed popup, not from the last attempt.
                return false;
            }

            // The first occurrence of a type is always allowed and starts its window.
            lastPopupShownByDate.Add(type, now);
            return true;
        }
    }
}
