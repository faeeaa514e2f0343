/*
 * Converts a server GError into the client Error model by copying its message and translating its
 * wire enum into ErrorType. Parse creates the model and hands it to FillModel. FillModel is
 * protected and static, so derived parsers can fill their own Error instances with the same steps.
 * The translation in ToGalaxieType is a switch that starts from ErrorType.Unspecified, so a server
 * value with no case never throws. Such a value, including one the client build does not list,
 * reaches callers as Unspecified.
 */
namespace Communication.Galaxie.Model.Parser
{
    using com.cyrodor.galaxie.api.proto;

    /// <summary>
    /// Holds no fields, so one instance can be reused for any number of Parse calls with identical
    /// results.
    /// </summary>
    internal class BaseError
    {
        /// <summary>
        /// Returns a new Error on every call and only reads from the proto; being virtual, a
        /// subclass can replace the whole conversion.
        /// </summary>
        public virtual Error Parse(GError proto)
        {
            // The empty model is created here and filled separately, so the filling step can be
            // shared with code that builds a different model instance.
            var model = new Error();

            FillModel(proto, model);

            return model;
        }

        /// <summary>
        /// Sets only Message and ErrorType on the given model; any other members keep whatever
        /// values the caller's model already had. A null proto or model throws
        /// NullReferenceException on the first property access.
        /// </summary>
        protected static void FillModel(GError proto, Error model)
        {
            // The message text is copied as is, with no trimming or null substitution.
            model.Message = proto.message;
            model.ErrorType = ToGalaxieType(proto.type);
        }

        /// <summary>
        /// Maps each listed server value to the ErrorType of matching name, with one exception:
        /// three session-related values collapse into a single client value.
        /// </summary>
        private static ErrorType ToGalaxieType(GError.Type.Enum type)
        {
            // Fallback result, kept whenever no case below matches the incoming value.
            var errorType = ErrorType.Unspecified;

            // Every case assigns and then breaks; the only shared assignment is the stacked labels
            // for the session group.
            switch (type)
            {
                // Access and app-store receipt values map to their same-named client values.
                case GError.Type.Enum.ACCESS_DENIED:
                    errorType = ErrorType.AccessDenied;
                    break;
                case GError.Type.Enum.APP_STORE_RECEIPT_SUBSCRIPTION_EXPIRED:
                    errorType = ErrorType.AppStoreReceiptSubscriptionExpired;
                    break;
                // Parameter and call-permission values, then the trial-start and
                // operator-validation values.
                case GError.Type.Enum.BAD_PARAMETER:
                    errorType = ErrorType.BadParameter;
                    break;
                case GError.Type.Enum.CALL_NOT_ALLOWED:
                    errorType = ErrorType.CallNotAllowed;
                    break;
                case GError.Type.Enum.CANNOT_START_TRIAL:
                    errorType = ErrorType.CannotStartTrial;
                    break;
                case GError.Type.Enum.CANNOT_VALIDATE_WITH_OPERATOR:
                    errorType = ErrorType.CannotValidateWithOperator;
                    break;
                // The two current-profile-id values stay distinct on the client, so callers can
                // tell deleted from reset.
                case GError.Type.Enum.CURRENT_PROFILE_ID_WAS_DELETED:
                    errorType = ErrorType.CurrentProfileIdWasDeleted;
                    break;
                case GError.Type.Enum.CURRENT_PROFILE_ID_WAS_RESET:
                    errorType = ErrorType.CurrentProfileIdWasReset;
                    break;
                // Backend and external communication values keep their own client entries rather
                // than falling back to UnknownError.
                case GError.Type.Enum.DYNAMODB_LOW_THROUGHPUT:
                    errorType = ErrorType.DynamoDbLowThroughput;
                    break;
                case GError.Type.Enum.FACEBOOK_COMMUNICATION:
                    errorType = ErrorType.FacebookCommunication;
                    break;
                // Subscription, plan and channel-id values follow, each mapping one-to-one.
                case GError.Type.Enum.HAS_BEEN_USED_IN_PREVIOUS_SUBSCRIPTION:
                    errorType = ErrorType.HasBeenUsedInPreviousSubscription;
                    break;
                case GError.Type.Enum.INCOMPATIBLE_SUBSCRIPTION_PLAN:
                    errorType = ErrorType.IncompatibleSubscriptionPlan;
                    break;
                case GError.Type.Enum.INVALID_CHANNEL_ID:
                    errorType = ErrorType.InvalidChannelId;
                    break;
                // Credential, email, token and password validation values each get a separate
                // client value, so a UI can react to each one differently.
                case GError.Type.Enum.INVALID_CREDENTIALS:
                    errorType = ErrorType.InvalidCredentials;
                    break;
                case GError.Type.Enum.INVALID_EMAIL:
                    errorType = ErrorType.InvalidEmail;
                    break;
                case GError.Type.Enum.INVALID_MEDIA_TOKEN:
                    errorType = ErrorType.InvalidMediaToken;
                    break;
                case GError.Type.Enum.INVALID_OPERATOR_TOKEN:
                    errorType = ErrorType.InvalidOperatorToken;
                    break;
                case GError.Type.Enum.INVALID_PASSWORD:
                    errorType = ErrorType.InvalidPassword;
                    break;
                // Receipt and serial-number values map directly; receipt expiry and incompleteness
                // are handled near the end of the switch.
                case GError.Type.Enum.INVALID_RECEIPT:
                    errorType = ErrorType.InvalidReceipt;
                    break;
                case GError.Type.Enum.INVALID_SERIAL_NUMBER:
                    errorType = ErrorType.InvalidSerialNumber;
                    break;
                // The two legacy-user values map to the matching LegacyUser client entries.
                case GError.Type.Enum.LEGACY_USER_ALEADY_MERGED:
                    errorType = ErrorType.LegacyUserAlreadyMerged;
                    break;
                case GError.Type.Enum.LEGACY_USER_NOT_FOUND:
                    errorType = ErrorType.LegacyUserNotFound;
                    break;
                // Three distinct server values become InvalidSessionToken, so after parsing a
                // caller cannot tell an expired session or ANONYMOUS_MIGRATION apart from a bad
                // token.
                case GError.Type.Enum.INVALID_SESSION_TOKEN:
                case GError.Type.Enum.SESSION_EXPIRED:
                case GError.Type.Enum.ANONYMOUS_MIGRATION:
                    errorType = ErrorType.InvalidSessionToken;
                    break;
                // Service-state and quota values such as maintenance, grace period and profile
                // count map one-to-one.
                case GError.Type.Enum.MAINTENANCE:
                    errorType = ErrorType.Maintenance;
                    break;
                case GError.Type.Enum.MAX_GRACE_PERIOD_USED:
                    errorType = ErrorType.MaxGracePeriodUsed;
                    break;
                case GError.Type.Enum.MAX_NUMBER_PROFILE_REACHED:
                    errorType = ErrorType.MaxNumberProfileReached;
                    break;
                // Content-availability, operator-offer and client-version values follow.
                case GError.Type.Enum.NOT_ENOUGH_CONTENT_TO_PLAY_CHANNEL:
                    errorType = ErrorType.NotEnoughContentToPlayChannel;
                    break;
                case GError.Type.Enum.NOT_OFFERED_BY_OPERATOR:
                    errorType = ErrorType.NotOfferedByOperator;
                    break;
                case GError.Type.Enum.OUTDATED_CLIENT_VERSION:
                    errorType = ErrorType.OutdatedClientVersion;
                    break;
                // Length-limit values for password, playlist and profile names each keep their own
                // client entry.
                case GError.Type.Enum.PASSWORD_LENGTH_TOO_LONG:
                    errorType = ErrorType.PasswordLengthTooLong;
                    break;
                case GError.Type.Enum.PASSWORD_LENGTH_TOO_SMALL:
                    errorType = ErrorType.PasswordLengthTooSmall;
                    break;
                case GError.Type.Enum.PLAYLIST_NAME_TOO_LONG:
                    errorType = ErrorType.PlaylistNameTooLong;
                    break;
                // Profile lookup and identity-linking values map to the ProfileId and
                // ProfileAlreadyLinked / ProfileNotLinked families.
                case GError.Type.Enum.PROFILE_ID_NOT_FOUND:
                    errorType = ErrorType.ProfileIdNotFound;
                    break;
                case GError.Type.Enum.PROFILE_NAME_TOO_LONG:
                    errorType = ErrorType.ProfileNameTooLong;
                    break;
                case GError.Type.Enum.PROFILE_IS_ALREADY_LINKED_TO_SAME_IDENTITY_TYPE:
                    errorType = ErrorType.ProfileAlreadyLinkedToSameIdentityType;
                    break;
                case GError.Type.Enum.PROFILE_IS_ALREADY_PERMANENT:
                    errorType = ErrorType.ProfileAlreadyPermanent;
                    break;
                case GError.Type.Enum.PROFILE_NOT_LINKED_TO_IDENTITY:
                    errorType = ErrorType.ProfileNotLinkedToIdentity;
                    break;
                // Limit values for favorites, skips, playlists and playlist entries each stay
                // separate.
                case GError.Type.Enum.REACHED_FAVORITES_LIMIT:
                    errorType = ErrorType.ReachedFavoritesLimit;
                    break;
                case GError.Type.Enum.REACHED_SKIP_LIMIT:
                    errorType = ErrorType.ReachedSkipLimit;
                    break;
                case GError.Type.Enum.REACHED_USER_PLAYLIST_LIMIT:
                    errorType = ErrorType.ReachedUserPlaylistLimit;
                    break;
                case GError.Type.Enum.REACHED_USER_PLAYLIST_ENTRIES_LIMIT:
                    errorType = ErrorType.ReachedUserPlaylistEntriesLimit;
                    break;
                // Metadata access and song-position lookup values.
                case GError.Type.Enum.ROVI_METADATA_ACCESS_DENIED:
                    errorType = ErrorType.RoviMetadataAccessDenied;
                    break;
                case GError.Type.Enum.SONG_POSITION_NOT_FOUND:
                    errorType = ErrorType.SongPositionNotFound;
                    break;
                // Rate and session-count limits, followed by the trial-state values.
                case GError.Type.Enum.TOO_MANY_FAILED_ATTEMPTS:
                    errorType = ErrorType.TooManyFailedAttempts;
                    break;
                case GError.Type.Enum.TOO_MANY_OPEN_SESSIONS:
                    errorType = ErrorType.TooManyOpenSessions;
                    break;
                case GError.Type.Enum.TRIAL_PERIOD_EXPIRED:
                    errorType = ErrorType.TrialPeriodExpired;
                    break;
                // Email sending and unimplemented-functionality values.
                case GError.Type.Enum.UNABLE_TO_SEND_EMAIL:
                    errorType = ErrorType.UnableToSendEmail;
                    break;
                case GError.Type.Enum.UNIMPLEMENTED_FUNCTIONALITY:
                    errorType = ErrorType.UnimplementedFunctionality;
                    break;
                case GError.Type.Enum.TRIAL_UNLINKED:
                    errorType = ErrorType.TrialUnlinked;
                    break;
                // UNKNOWN_ERROR maps to UnknownError, which is distinct from the Unspecified
                // fallback. Callers can therefore tell a server-reported unknown error from a code
                // this client does not recognise.
                case GError.Type.Enum.UNKNOWN_ERROR:
                    errorType = ErrorType.UnknownError;
                    break;
                // Log-on mode and user-account state values.
                case GError.Type.Enum.UNSUPPORTED_LOG_ON_MODE:
                    errorType = ErrorType.UnsupportedLogOnMode;
                    break;
                case GError.Type.Enum.USER_ALREADY_EXISTS:
                    errorType = ErrorType.UserAlreadyExists;
                    break;
                case GError.Type.Enum.USER_DEACTIVATED:
                    errorType = ErrorType.UserDeactivated;
                    break;
                case GError.Type.Enum.USER_NAME_ALREADY_EXISTS:
                    errorType = ErrorType.UserNameAlreadyExists;
                    break;
                case GError.Type.Enum.USER_NOT_LOGGED_ON:
                    errorType = ErrorType.UserNotLoggedOn;
                    break;
                // Video media, licensing and playlist-state values.
                case GError.Type.Enum.VIDEO_MEDIAFILE_ABSENT:
                    errorType = ErrorType.VideoMediafileAbsent;
                    break;
                case GError.Type.Enum.VIDEO_NOT_LICENSED:
                    errorType = ErrorType.VideoNotLicensed;
                    break;
                case GError.Type.Enum.VIDEO_PLAYLIST_EMPTY:
                    errorType = ErrorType.VideoPlaylistEmpty;
                    break;
                case GError.Type.Enum.VIDEO_PLAYLIST_MODIFIED:
                    errorType = ErrorType.VideoPlaylistModified;
                    break;
                // The three watermark values map one-to-one.
                case GError.Type.Enum.WATERMARK_MISMATCH:
                    errorType = ErrorType.WatermarkMismatch;
                    break;
                case GError.Type.Enum.WATERMARK_NOT_AVAILABLE:
                    errorType = ErrorType.WatermarkNotAvailable;
                    break;
                case GError.Type.Enum.WATERMARK_NOT_SUPPORTED_USE_ALTERNATE_METHOD:
                    errorType = ErrorType.WatermarkNotSupportedUseAlternateMethod;
                    break;
                // Concert media absence sits here; concert licensing is mapped further down.
                case GError.Type.Enum.CONCERT_MEDIAFILE_ABSENT:
                    errorType = ErrorType.ConcertMediafileAbsent;
                    break;
                // Pairing-code values cover invalid, already redeemed and expired codes.
                case GError.Type.Enum.INVALID_PAIRING_CODE:
                    errorType = ErrorType.InvalidPairingCode;
                    break;
                case GError.Type.Enum.ALREADY_REDEEMED_PAIRING_CODE:
                    errorType = ErrorType.AlreadyRedeemedPairingCode;
                    break;
                case GError.Type.Enum.EXPIRED_PAIRING_CODE:
                    errorType = ErrorType.ExpiredPairingCode;
                    break;
                // Device lookup and secured-token values map one-to-one.
                case GError.Type.Enum.DEVICE_NOT_FOUND:
                    errorType = ErrorType.DeviceNotFound;
                    break;
                case GError.Type.Enum.SECURED_TOKEN_ENCRYPTION:
                    errorType = ErrorType.SecuredTokenEncryption;
                    break;
                case GError.Type.Enum.INVALID_SECURED_TOKEN:
                    errorType = ErrorType.InvalidSecuredToken;
                    break;
                case GError.Type.Enum.EXPIRED_SECURED_TOKEN:
                    errorType = ErrorType.ExpiredSecuredToken;
                    break;
                // Product, payment and order-state values.
                case GError.Type.Enum.UNSUPPORTED_PRODUCT:
                    errorType = ErrorType.UnsupportedProduct;
                    break;
                case GError.Type.Enum.PAY_PAL_ERROR:
                    errorType = ErrorType.PayPalError;
                    break;
                case GError.Type.Enum.INVALID_ORDER_STATE:
                    errorType = ErrorType.InvalidOrderState;
                    break;
                case GError.Type.Enum.ORDER_PROMO_MISMATCH:
                    errorType = ErrorType.OrderPromoMismatch;
                    break;
                // Media lookup value, followed by the seven promo-code values, each mapped to its
                // own PromoCode entry.
                case GError.Type.Enum.MEDIA_NOT_FOUND:
                    errorType = ErrorType.MediaNotFound;
                    break;
                case GError.Type.Enum.PROMOCODE_ALREADY_USED:
                    errorType = ErrorType.PromoCodeAlreadyUsed;
                    break;
                case GError.Type.Enum.PROMOCODE_EXPIRED:
                    errorType = ErrorType.PromoCodeExpired;
                    break;
                case GError.Type.Enum.PROMOCODE_INVALID:
                    errorType = ErrorType.PromoCodeInvalid;
                    break;
                case GError.Type.Enum.PROMOCODE_MARKED_AS_INVALID:
                    errorType = ErrorType.PromoCodeMarkedAsInvalid;
                    break;
                case GError.Type.Enum.PROMOCODE_MAX_USER_REACHED:
                    errorType = ErrorType.PromoCodeMaxUserReached;
                    break;
                case GError.Type.Enum.PROMOCODE_UNUSED:
                    errorType = ErrorType.PromoCodeUnused;
                    break;
                case GError.Type.Enum.PROMOCODE_WRONG_CONTEXT:
                    errorType = ErrorType.PromoCodeWrongContext;
                    break;
                // Concert licensing and Sellezo model lookup values.
                case GError.Type.Enum.CONCERT_NOT_LICENSED:
                    errorType = ErrorType.ConcertNotLicensed;
                    break;
                case GError.Type.Enum.SELLEZO_MODEL_NOT_FOUND:
                    errorType = ErrorType.SellezoModelNotFound;
                    break;
                // OAuth token and receipt expiry or incompleteness values close the mapping.
                case GError.Type.Enum.INVALID_OAUTH_ACCESS_TOKEN:
                    errorType = ErrorType.InvalidOauthAccessToken;
                    break;
                case GError.Type.Enum.RECEIPT_EXPIRED:
                    errorType = ErrorType.ReceiptExpired;
                    break;
                case GError.Type.Enum.RECEIPT_INCOMPLETE:
                    errorType = ErrorType.ReceiptIncomplete;
                    break;
            }

            // Either the matched value or Unspecified when no case applied.
            return errorType;
        }
    }
}
