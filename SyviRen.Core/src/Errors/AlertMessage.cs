/*
 * Turns an Error into at most two dialogs for the user. Display first logs the error, then asks
 * CanShowPopup whether the same ErrorType already passed less than a second ago, and stops if so.
 * The switch picks a StyledDialogBuilder for the few types that get one. That dialog is made
 * non-dismissible, may get an error-details button from MakeErrorDetailButton, and goes to the
 * dialog presenter. When DisplayAllAlertMessage is set, a second, plain dialog with the shortened
 * raw message follows, whatever the type. The per-type timestamps in lastPopupShownByDate are the
 * only state carried between calls.
 */
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Utils.Time;
using System;
using System.Collections.Generic;
using Communication.ErrorLogger.ErrorLogs;

namespace SyviRen.Core.Errors
{
    class AlertMessage : IAlertMessage
    {
        /// <summary>
        /// When true, every error that passes the one-second throttle also shows an extra dialog
        /// with its raw message, even for types the switch maps to no dialog. It is read on each
        /// Display call, so it can be toggled at any time.
        /// </summary>
        public bool DisplayAllAlertMessage
        {
            get;
            set;
        }

        /// <summary>
        /// All three dependencies are required and a null argument throws ArgumentNullException, so
        /// the fields used by Display and CanShowPopup are never null afterwards.
        /// </summary>
        public AlertMessage(ICommandManager commandManager, ISystemTimeProvider timeProvider, IDialogPresenter dialogPresenter)
        {
            this.commandManager = commandManager ?? throw new ArgumentNullException(nameof(commandManager));
            this.timeProvider = timeProvider ?? throw new ArgumentNullException(nameof(timeProvider));
            this.dialogPresenter = dialogPresenter ?? throw new ArgumentNullException(nameof(dialogPresenter));
        }

        /// <summary>
        /// Returns true only when a type-specific dialog from the switch was shown. The extra
        /// dialog from DisplayAllAlertMessage does not change the result, and a throttled error
        /// returns false before anything is shown. Virtual, so a subclass can replace the whole
        /// flow.
        /// </summary>
        public virtual bool Display(Error error)
        {
            // Logging happens on every call, before the throttle, so throttled errors and errors
            // without a dialog still reach the log under the sk_communication tag.
            Logs.Error(GetType().Name + " - ErrorType:" + error.ErrorType + ", " + error.Message, "sk_communication");

            // The throttle is checked for every type, including those that build no dialog, and a
            // pass records the current time. A type with no dialog therefore still blocks a second
            // DisplayAllAlertMessage dialog of the same type within the next second.
            if (!CanShowPopup(error.ErrorType)) return false;

            bool isPopup = false;

            // Stays null for every case that only breaks; that null later decides that no
            // type-specific dialog is shown.
            var styledDialogBuilder = (StyledDialogBuilder)null;
            // Set only by the network, application and SSL cases; it allows the error-details
            // button below.
            var canDisplayDetails = false;
            // Each ErrorType that can arrive needs a case here. Any value not listed falls to
            // default and throws, after the throttle timestamp has already been recorded, so
            // adding a value to ErrorType requires adding a case.
            switch (error.ErrorType)
            {
                // This long group, like the other cases that only break, gets no dialog from this
                // method; the error is only logged and, when DisplayAllAlertMessage is on, shown
                // in raw form.
                case ErrorType.DefaultErrorType:
                case ErrorType.AmazonError:
                case ErrorType.NoDJError:
                case ErrorType.AmazonAccountInvalid:
                case ErrorType.DateTimeError:
                case ErrorType.AlreadyInUse:
                case ErrorType.VideoIdNameMismatchError:
                case ErrorType.InvalidSongIdsError:
                case ErrorType.NoPreference:
                case ErrorType.FacebookLogInError:
                case ErrorType.FacebookTokenExpiredError:
                case ErrorType.FacebookOwnerError:
                case ErrorType.InvalidChangePreference:
                case ErrorType.NoPlaylistAvailableError:
                case ErrorType.NoFriendError:
                case ErrorType.CannotFetchPlaylist:
                case ErrorType.BadParameter:
                case ErrorType.PlaylistLengthExceeded:
                case ErrorType.PlaylistDuplicateEntry:
                case ErrorType.OutOfChances:
                case ErrorType.ChallengeFinished:
                case ErrorType.CannotValidateScoresYet:
                case ErrorType.MobileAppMissingInIdmb:
                case ErrorType.ChallengeExpired:
                case ErrorType.VoteLimit:
                case ErrorType.OpenGraphDisabled:
                case ErrorType.UserDoesntExist:
                case ErrorType.InvalidPromotion:
                case ErrorType.SetUpStreamingError:
                case ErrorType.StreamingPaymentError:
                case ErrorType.ChallengeBlocked:
                case ErrorType.IasMessage:
                case ErrorType.RedemptionMissingOffer:
                case ErrorType.RedemptionCodeNotFound:
                case ErrorType.RedemptionNoVersion:
                case ErrorType.RedemptionCodeUsed:
                case ErrorType.RedemptionCodeExpired:
                case ErrorType.RedemptionOfferPickedExpired:
                case ErrorType.RedemptionPromoCodeAlreadyUsed:
                case ErrorType.RedemptionPromoCodeExpired:
                case ErrorType.RedemptionBadInput:
                case ErrorType.InvalidEndorsementSongs:
                case ErrorType.ContestNotFound:
                case ErrorType.ContestNoValidPlaylistForUser:
                case ErrorType.ContestNotEnoughSongsAvailableForUser:
                case ErrorType.ContestPlaylistIdDuplicated:
                case ErrorType.ContestPlaylistInvalidNumberOfSongs:
                case ErrorType.ContestNotLiveYet:
                case ErrorType.ContestIsClosed:
                case ErrorType.ContestAlreadyJoined:
                case ErrorType.DefaultCommandNotAllowed:
                case ErrorType.ContestMaxPlayerReached:
                case ErrorType.ContestDataNotCompleted:
                case ErrorType.PreviewModeCommandNotAllowed:
                case ErrorType.FreePromotion:
                case ErrorType.AccessDenied:
                case ErrorType.AccountUnlinked:
                case ErrorType.AlreadyRedeemedPairingCode:
                case ErrorType.AppStoreReceiptSubscriptionExpired:
                case ErrorType.CallNotAllowed:
                case ErrorType.CannotPlayAudioWifiOnly:
                case ErrorType.CannotStartTrial:
                case ErrorType.CannotValidateWithOperator:
                case ErrorType.ConcertMediafileAbsent:
                case ErrorType.ConcertNotLicensed:
                case ErrorType.CurrentProfileIdWasDeleted:
                case ErrorType.CurrentProfileIdWasReset:
                case ErrorType.DeviceNotFound:
                case ErrorType.DynamoDbLowThroughput:
                case ErrorType.ExpiredPairingCode:
                case ErrorType.ExpiredSecuredToken:
                case ErrorType.FacebookCommunication:
                case ErrorType.HasBeenUsedInPreviousSubscription:
                case ErrorType.HttpTimeout:
                case ErrorType.IncompatibleSubscriptionPlan:
                case ErrorType.InvalidChannelId:
                case ErrorType.InvalidCredentials:
                case ErrorType.InvalidEmail:
                case ErrorType.InvalidMediaToken:
                case ErrorType.InvalidOauthAccessToken:
                case ErrorType.InvalidOperatorToken:
                case ErrorType.InvalidPairingCode:
                case ErrorType.InvalidPassword:
                case ErrorType.InvalidReceipt:
                case ErrorType.InvalidSecuredToken:
                case ErrorType.InvalidSessionToken:
                case ErrorType.InvalidOrderState:
                case ErrorType.InvalidSerialNumber:
                case ErrorType.LegacyUserAlreadyMerged:
                case ErrorType.LegacyUserNotFound:
                case ErrorType.Maintenance:
                case ErrorType.MaxGracePeriodUsed:
                case ErrorType.MaxNumberProfileReached:
                case ErrorType.MediaNotFound:
                case ErrorType.NoSubscriptionPlan:
                case ErrorType.NotEnoughContentToPlayChannel:
                case ErrorType.NotOfferedByOperator:
                case ErrorType.NoTuneSession:
                case ErrorType.NoValidSession:
                case ErrorType.OrderPromoMismatch:
                case ErrorType.PayPalError:
                case ErrorType.PlaylistNameTooLong:
                case ErrorType.PremiumOnlyFeature:
                case ErrorType.ProfileIdNotFound:
                case ErrorType.ProfileNameTooLong:
                case ErrorType.ProfileAlreadyLinkedToSameIdentityType:
                case ErrorType.ProfileAlreadyPermanent:
                case ErrorType.ProfileNotLinkedToIdentity:
                case ErrorType.PromoCodeAlreadyUsed:
                case ErrorType.PromoCodeExpired:
                case ErrorType.PromoCodeInvalid:
                case ErrorType.PromoCodeMarkedAsInvalid:
                case ErrorType.PromoCodeMaxUserReached:
                case ErrorType.PromoCodeUnused:
                case ErrorType.PromoCodeWrongContext:
                case ErrorType.ReachedFavoritesLimit:
                case ErrorType.ReachedSkipLimit:
                case ErrorType.ReachedUserPlaylistLimit:
                case ErrorType.ReachedUserPlaylistEntriesLimit:
                case ErrorType.ReceiptExpired:
                case ErrorType.ReceiptIncomplete:
                case ErrorType.RoviMetadataAccessDenied:
                case ErrorType.SecuredTokenEncryption:
                case ErrorType.SellezoModelNotFound:
                case ErrorType.SongPositionNotFound:
                case ErrorType.TooManyFailedAttempts:
                case ErrorType.TooManyOpenSessions:
                case ErrorType.TrackLineupEmpty:
                case ErrorType.TrialPeriodExpired:
                case ErrorType.TrialUnlinked:
                case ErrorType.UnableToSendEmail:
                case ErrorType.UnableToShare:
                case ErrorType.UnimplementedFunctionality:
                case ErrorType.UnknownError:
                case ErrorType.Unspecified:
                case ErrorType.UnsupportedLogOnMode:
                case ErrorType.UnsupportedProduct:
                case ErrorType.UserDeactivated:
                case ErrorType.UserNameAlreadyExists:
                case ErrorType.UserNotLoggedOn:
                case ErrorType.VideoMediafileAbsent:
                case ErrorType.VideoNotLicensed:
                case ErrorType.VideoPlaylistEmpty:
                case ErrorType.VideoPlaylistModified:
                case ErrorType.WatermarkMismatch:
                case ErrorType.WatermarkNotAvailable:
                case ErrorType.WatermarkNotSupportedUseAlternateMethod:
                case ErrorType.LikeStatusFailOnProfileWasDeleted:
                case ErrorType.InvalidTime:
                case ErrorType.MaintenanceMessage:
                case ErrorType.TuneError:
                case ErrorType.WasCanceled:
                    /* no popups, etc */
                    break;

                case ErrorType.SplashScreen:
                case ErrorType.GenericError:
                case ErrorType.ParserError:
                case ErrorType.JSONFormatError:
                case ErrorType.ServerUnavailableError:
                case ErrorType.OfflineError:
                    break;
                // Transport failures share one network dialog whose message mentions details. They
                // set canDisplayDetails so a details button can be added when the error carries
                // LogErrorInfo.
                case ErrorType.UnexpectedStatusCode:
                case ErrorType.NetworkError:
                case ErrorType.HttpRequestFailed:
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.NetworkErrorTitle).SetMessage(Strings.NetworkErrorMessageWithDetails).AddButton(okButton);
                    canDisplayDetails = true;
                    break;
                case ErrorType.CommandUnavailableError:
                case ErrorType.InvalidAccountError:
                    break;
                case ErrorType.ForbiddenError:
                    break;
                case ErrorType.EmptyInput:
                    break;
                case ErrorType.WrongFormat:
                    // WrongFormat always shows the invalid-email-format text, whatever
                    // error.Message says.
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.Error).SetMessage(Strings.EmailFormatInvalid).AddButton(okButton);
                    break;
                case ErrorType.Unauthorized:
                case ErrorType.AuthenticationError:
                case ErrorType.ExpiredSessionError:
                    break;
                case ErrorType.MISSING_PARAMETER:
                case ErrorType.TYPE_ERROR:
                case ErrorType.INVALID_PARAMETER:
                    break;
                case ErrorType.NameTooShort:
                case ErrorType.NameTooLong:
                case ErrorType.DuplicatedName:
                case ErrorType.InvalidCharacters:
                    break;
                case ErrorType.PasswordLengthTooSmall:
                case ErrorType.PasswordLengthTooLong:
                case ErrorType.ObsceneText:
                case ErrorType.WrongPassword:
                    break;
                // ApplicationError uses the same title, message and details option as the network
                // failures above.
                case ErrorType.ApplicationError:
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.NetworkErrorTitle).SetMessage(Strings.NetworkErrorMessageWithDetails).AddButton(okButton);
                    canDisplayDetails = true;
                    break;
                case ErrorType.Invalid:
                    break;
                case ErrorType.TooManyRequests:
                case ErrorType.BadNetwork:
                case ErrorType.BadDevice:
                case ErrorType.UnableToAcquireChangePin:
                case ErrorType.ServerFailure:
                case ErrorType.CannotConfirmOrder:
                case ErrorType.MobileAllowedTimeout:
                case ErrorType.MobileNoPayment:
                case ErrorType.MobileOfflineCard:
                    break;
                case ErrorType.OutdatedClientVersion:
                    // The only dialog in the switch with two buttons: pressing the first runs the
                    // command manager's GoToStore, and the shared OK button follows it.
                    styledDialogBuilder = new StyledDialogBuilder()
                        .SetTitle(Strings.OutdatedClientVersionErrorTitle)
                        .SetMessage(Strings.OutdatedClientVersionErrorMessage)
                        .AddButton(new DialogButton(Strings.GoToStore, DialogButtonStyle.Normal, commandManager.GoToStore))
                        .AddButton(okButton);
                    break;
                case ErrorType.MobileAuthorizationWrongFormat:
                case ErrorType.MobileAuthorizationNotPresent:
                case ErrorType.MobileAdyenFailed:
                case ErrorType.MobileAdyenActionFailed:
                case ErrorType.MobileAdyenActionNotFound:
                case ErrorType.MobileMissingPaymentAuthorization:
                case ErrorType.E4PostalCodeError:
                case ErrorType.E4NoAuthMethodProvided:
                case ErrorType.E4AuthError:
                case ErrorType.E4ThreeDSecureAmountError:
                case ErrorType.E4ThreeDSecureDetailsError:
                case ErrorType.E4DuplicateReferenceID:
                case ErrorType.MalformedResponse:
                    break;
                // SSL failures get their own title and message but, like the network cases, allow
                // a details button.
                case ErrorType.SSLError:
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.SSLErrorTitle).SetMessage(Strings.SSLErrorMessage).AddButton(okButton);
                    canDisplayDetails = true;
                    break;
                case ErrorType.PlaylistDataTooBig:
                case ErrorType.InvalidMobile:
                case ErrorType.CampaignExpiredError:
                case ErrorType.NoMoreSkip:
                case ErrorType.NoMoreCustomizePlaylist:
                case ErrorType.RequestProposalControlPreferenceError:
                case ErrorType.BlockedByParent:
                case ErrorType.MobileIllegalModelName:
                case ErrorType.Expired:
                case ErrorType.OrderError:
                case ErrorType.PayPerUserAlreadyPaid:
                case ErrorType.InvalidPhotoIndex:
                case ErrorType.AssetNotFound:
                    break;
                // Both types show the same user-already-exists text.
                case ErrorType.UserAlreadyExists:
                case ErrorType.MobileForceLogoutVideoPlayFailed:
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.Error).SetMessage(Strings.UserAlreadyExistMessage).AddButton(okButton);
                    break;
                case ErrorType.InvalidPaymentToken:
                case ErrorType.MobilePaymentSessionAlreadyEnded:
                case ErrorType.MobileMissingPaymentSession:
                case ErrorType.MobilePaymentSessionNotAcquired:
                case ErrorType.OrderDataMissing:
                case ErrorType.RoundNotFound:
                case ErrorType.RoundEnded:
                    break;
                // The only case that puts the server-provided error.Message into a type-specific
                // dialog instead of a resource string.
                case ErrorType.MobileMissingPaymentInformation:
                    styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.Error).SetMessage(error.Message).AddButton(okButton);
                    break;
                case ErrorType.OfflineKaraokePlayFailed:
                case ErrorType.PartyModeNotEnabled:
                case ErrorType.PartyModeCommandNotAllowed:
                case ErrorType.GroupsActionNotAllowed:
                case ErrorType.GroupsServiceNotAllowed:
                case ErrorType.EULARequired:
                    break;
                case ErrorType.SSOInvalidGrant:
                    break;
                // The exception leaves Display without showing a dialog or returning a value.
                default:
                    throw new ArgumentOutOfRangeException("AlertMessage.Display - Type: " + error.ErrorType + " is not supported.");
            }

            // isPopup is set only here, so the return value reflects whether the switch chose a
            // dialog.
            if (styledDialogBuilder != null)
            {
                isPopup = true;
                // Type-specific dialogs are made non-dismissible, so the user must press one of
                // their buttons; the raw-message dialog below does not get this call.
                styledDialogBuilder.SetIsDismissible(false);

                //Add a default button to display called error details
                if (canDisplayDetails && error.LogErrorInfo != null)
                {
                    styledDialogBuilder.AddButton(MakeErrorDetailButton(error.LogErrorInfo));
                }

                dialogPresenter.Show(styledDialogBuilder.Build());
            }

            // Runs independently of the switch result. A type with a dialog shows two dialogs in a
            // row, and a type without one shows only this one.
            if (DisplayAllAlertMessage)
            {
                // The message is cut at the first case-insensitive "at " and to at most 200
                // characters. For example, "Null ref at Foo.Bar()" finds "at " at index 9 and
                // becomes "Null ref ". A 250-character message with no match becomes its first 200
                // characters.
                int truncateIndex = error.Message.IndexOf("at ", StringComparison.OrdinalIgnoreCase);
                string message = error.Message.Substring(0, Math.Min(200, truncateIndex == -1 ? error.Message.Length : truncateIndex));
                styledDialogBuilder = new StyledDialogBuilder().SetTitle(Strings.Error).SetMessage(message).AddButton(okButton);
                dialogPresenter.Show(styledDialogBuilder.Build());
            }

            return isPopup;
        }

        /// <summary>
        /// The lambda captures errorInfo, so the detail text is built only when the button is
        /// pressed, from the LogErrorInfo passed here.
        /// </summary>
        public DialogButton MakeErrorDetailButton(LogErrorInfo errorInfo)
        {
            return new DialogButton(Strings.ErrorDetails, DialogButtonStyle.Normal, () => { ShowErrorDetail(errorInfo); });
        }

        /// <summary>
        /// Opens a separate dialog on top of the original one, with the text from
        /// GetErrorDetailString and the shared OK button.
        /// </summary>
        public void ShowErrorDetail(LogErrorInfo errorInfo)
        {
            // creates and shows the message
            StyledDialogBuilder builder = new StyledDialogBuilder()
                .SetTitle(Strings.Error)
                .SetMessage(errorInfo.GetErrorDetailString())
                .AddButton(okButton);
            dialogPresenter.Show(builder.Build());
        }

        /// <summary>
        /// Standard dispose pattern. This class holds nothing to release, and the virtual
        /// Dispose(bool) is left empty for subclasses.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Per-type throttle used by Display. It returns true and stores the current time when the
        /// type was never seen, when more than SAME_ERRORTYPE_SHOWN_DELAY_SECONDS have passed, or
        /// when the clock went backwards. Otherwise it returns false and keeps the old time. With
        /// errors of one type at 0.0s, 0.8s and 1.6s, the first passes, and the second is blocked
        /// because 0.8 is not above 1. The third passes because 1.6 is measured from the stored
        /// 0.0.
        /// </summary>
        private bool CanShowPopup(ErrorType type)
        {
            DateTime today = timeProvider.Now();

            if (lastPopupShownByDate.ContainsKey(type))
            {
                // A negative gap means the time provider now reports an earlier time than the
                // stored one. Passing in that case replaces the stored time, instead of blocking
                // the type until the clock catches up.
                double diff = (today - lastPopupShownByDate[type]).TotalSeconds;
                
                //We also check if the diff is a nagative number
                if (diff > SAME_ERRORTYPE_SHOWN_DELAY_SECONDS || diff < 0)
                {
                    // let's update the date to now
                    lastPopupShownByDate[type] = today;
                    return true;
                }
                return false;
            }

            // this error type was never shown, let's add it to the dict
            lastPopupShownByDate.Add(type, today);
            return true;
        }

        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly ISystemTimeProvider timeProvider;
        /// <summary>
        /// One OK button instance is shared by every dialog this class builds.
        /// </summary>
        private readonly DialogButton okButton = new DialogButton(Strings.OKLabel);
        /// <summary>
        /// Holds the last time each ErrorType passed the throttle. Entries are never removed, so
        /// the map grows to at most one entry per ErrorType; keys are compared with EnumComparator.
        /// </summary>
        private readonly IDictionary<ErrorType, System.DateTime> lastPopupShownByDate = new Dictionary<ErrorType, DateTime>(new EnumComparator<ErrorType>());

        /// <summary>
        /// The gap in seconds that must be strictly exceeded before the same ErrorType passes
        /// again.
        /// </summary>
        internal static readonly int SAME_ERRORTYPE_SHOWN_DELAY_SECONDS = 1;
    }
}
