/*
 * Converts a protobuf error message into the API error model. Parse creates the model and hands it
 * to FillModel, which copies the message text and translates the wire error type through
 * ToGalaxieType. The translation is a single switch over the protobuf enum. Nearly every value
 * maps to the ErrorType with the matching name. The exception is the group of session-token
 * failures, which all collapse into one value. Any enum value the switch does not list, including
 * numeric values unknown to this build, ends up as ErrorType.Unspecified rather than throwing, so
 * parsing an error never fails on its type.
 */
using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Parser
{
  /// <summary>
  /// Keeps no state, so a single instance can parse any number of error messages, and the result
  /// depends only on the message passed in.
  /// </summary>
  internal class BaseError
  {
    /// <summary>
    /// Every call returns a new Error model, filled from the given message. The message is read
    /// directly, so a null proto fails with a NullReferenceException when FillModel reads its
    /// fields. Virtual so that a derived parser can replace how the model is built.
    /// </summary>
    public virtual API.Model.Error Parse(com.cyrodor.galaxie.api.proto.GError proto)
    {
      API.Model.Error model = new API.Model.Error();
      // Filling is split from construction so the same copying logic can run on a model created
      // elsewhere.
      BaseError.FillModel(proto, model);
      return model;
    }

    /// <summary>
    /// Being protected and static, this can be called from derived parsers to populate an Error, or
    /// an Error subclass, that they construct themselves. It overwrites Message and ErrorType on
    /// the given model and touches nothing else.
    /// </summary>
    protected static void FillModel(
      com.cyrodor.galaxie.api.proto.GError proto,
      API.Model.Error model)
    {
      model.Message = proto.message;
      // The type goes through the local switch rather than a cast, so the two enums' numeric
      // values never need to line up.
      model.ErrorType = BaseError.ToGalaxieType(proto.type);
    }

    /// <summary>
    /// Returns the API error kind for a protobuf error type. The result starts as Unspecified and
    /// is replaced only when a case matches. No case throws and there is no default branch.
    /// </summary>
    private static API.ErrorType ToGalaxieType(
      GError.Type.Enum type)
    {
      // Acts as the fallback. Values absent from the switch keep it, so a server error type newer
      // than this enum still yields a usable result.
      API.ErrorType errorType = API.ErrorType.Unspecified;
      // Every case below maps one protobuf value to the same-named ErrorType in PascalCase. The
      // only exception is the three session-token cases, which share one result.
      switch (type)
      {
        // For example, access_denied becomes AccessDenied, and dynamodb_low_throughput becomes
        // DynamoDbLowThroughput.
        case GError.Type.Enum.access_denied:
          errorType = API.ErrorType.AccessDenied;
          break;
        case GError.Type.Enum.app_store_receipt_subscription_expired:
          errorType = API.ErrorType.AppStoreReceiptSubscriptionExpired;
          break;
        case GError.Type.Enum.bad_parameter:
          errorType = API.ErrorType.BadParameter;
          break;
        case GError.Type.Enum.call_not_allowed:
          errorType = API.ErrorType.CallNotAllowed;
          break;
        case GError.Type.Enum.cannot_start_trial:
          errorType = API.ErrorType.CannotStartTrial;
          break;
        case GError.Type.Enum.cannot_validate_with_operator:
          errorType = API.ErrorType.CannotValidateWithOperator;
          break;
        case GError.Type.Enum.current_profile_id_was_deleted:
          errorType = API.ErrorType.CurrentProfileIdWasDeleted;
          break;
        case GError.Type.Enum.current_profile_id_was_reset:
          errorType = API.ErrorType.CurrentProfileIdWasReset;
          break;
        case GError.Type.Enum.dynamodb_low_throughput:
          errorType = API.ErrorType.DynamoDbLowThroughput;
          break;
        case GError.Type.Enum.facebook_communication:
          errorType = API.ErrorType.FacebookCommunication;
          break;
        case GError.Type.Enum.has_been_used_in_previous_subscription:
          errorType = API.ErrorType.HasBeenUsedInPreviousSubscription;
          break;
        case GError.Type.Enum.incompatible_subscription_plan:
          errorType = API.ErrorType.IncompatibleSubscriptionPlan;
          break;
        case GError.Type.Enum.invalid_channel_id:
          errorType = API.ErrorType.InvalidChannelId;
          break;
        case GError.Type.Enum.invalid_credentials:
          errorType = API.ErrorType.InvalidCredentials;
          break;
        case GError.Type.Enum.invalid_email:
          errorType = API.ErrorType.InvalidEmail;
          break;
        case GError.Type.Enum.invalid_media_token:
          errorType = API.ErrorType.InvalidMediaToken;
          break;
        case GError.Type.Enum.invalid_operator_token:
          errorType = API.ErrorType.InvalidOperatorToken;
          break;
        case GError.Type.Enum.invalid_password:
          errorType = API.ErrorType.InvalidPassword;
          break;
        case GError.Type.Enum.invalid_receipt:
          errorType = API.ErrorType.InvalidReceipt;
          break;
        case GError.Type.Enum.invalid_serial_number:
          errorType = API.ErrorType.InvalidSerialNumber;
          break;
        case GError.Type.Enum.legacy_user_already_merged:
          errorType = API.ErrorType.LegacyUserAlreadyMerged;
          break;
        case GError.Type.Enum.legacy_user_not_found:
          errorType = API.ErrorType.LegacyUserNotFound;
          break;
        // Invalid, expired and forbidden session tokens all become InvalidSessionToken. For
        // example, session_token_expired and session_token_forbidden both yield
        // InvalidSessionToken, so code handling the API error cannot tell these three causes
        // apart. The original message text is still kept in Message by FillModel.
        case GError.Type.Enum.invalid_session_token:
        case GError.Type.Enum.session_token_expired:
        case GError.Type.Enum.session_token_forbidden:
          errorType = API.ErrorType.InvalidSessionToken;
          break;
        case GError.Type.Enum.maintenance:
          errorType = API.ErrorType.Maintenance;
          break;
        case GError.Type.Enum.max_grace_period_used:
          errorType = API.ErrorType.MaxGracePeriodUsed;
          break;
        case GError.Type.Enum.max_number_profile_reached:
          errorType = API.ErrorType.MaxNumberProfileReached;
          break;
        case GError.Type.Enum.not_enough_content_to_play_channel:
          errorType = API.ErrorType.NotEnoughContentToPlayChannel;
          break;
        case GError.Type.Enum.not_offered_by_operator:
          errorType = API.ErrorType.NotOfferedByOperator;
          break;
        case GError.Type.Enum.outdated_client_version:
          errorType = API.ErrorType.OutdatedClientVersion;
          break;
        case GError.Type.Enum.password_length_too_long:
          errorType = API.ErrorType.PasswordLengthTooLong;
          break;
        case GError.Type.Enum.password_length_too_small:
          errorType = API.ErrorType.PasswordLengthTooSmall;
          break;
        case GError.Type.Enum.playlist_name_too_long:
          errorType = API.ErrorType.PlaylistNameTooLong;
          break;
        case GError.Type.Enum.profile_id_not_found:
          errorType = API.ErrorType.ProfileIdNotFound;
          break;
        case GError.Type.Enum.profile_name_too_long:
          errorType = API.ErrorType.ProfileNameTooLong;
          break;
        case GError.Type.Enum.profile_already_linked_to_same_identity_type:
          errorType = API.ErrorType.ProfileAlreadyLinkedToSameIdentityType;
          break;
        case GError.Type.Enum.profile_already_permanent:
          errorType = API.ErrorType.ProfileAlreadyPermanent;
          break;
        case GError.Type.Enum.profile_not_linked_to_identity:
          errorType = API.ErrorType.ProfileNotLinkedToIdentity;
          break;
        case GError.Type.Enum.reached_favorites_limit:
          errorType = API.ErrorType.ReachedFavoritesLimit;
          break;
        case GError.Type.Enum.reached_skip_limit:
          errorType = API.ErrorType.ReachedSkipLimit;
          break;
        case GError.Type.Enum.reached_user_playlist_limit:
          errorType = API.ErrorType.ReachedUserPlaylistLimit;
          break;
        case GError.Type.Enum.reached_user_playlist_entries_limit:
          errorType = API.ErrorType.ReachedUserPlaylistEntriesLimit;
          break;
        case GError.Type.Enum.rovi_metadata_access_denied:
          errorType = API.ErrorType.RoviMetadataAccessDenied;
          break;
        case GError.Type.Enum.song_position_not_found:
          errorType = API.ErrorType.SongPositionNotFound;
          break;
        case GError.Type.Enum.too_many_failed_attempts:
          errorType = API.ErrorType.TooManyFailedAttempts;
          break;
        case GError.Type.Enum.too_many_open_sessions:
          errorType = API.ErrorType.TooManyOpenSessions;
          break;
        case GError.Type.Enum.trial_period_expired:
          errorType = API.ErrorType.TrialPeriodExpired;
          break;
        case GError.Type.Enum.unable_to_send_email:
          errorType = API.ErrorType.UnableToSendEmail;
          break;
        case GError.Type.Enum.unimplemented_functionality:
          errorType = API.ErrorType.UnimplementedFunctionality;
          break;
        case GError.Type.Enum.trial_unlinked:
          errorType = API.ErrorType.TrialUnlinked;
          break;
        // The server's explicit unknown_error stays distinct from Unspecified. Unspecified only
        // comes from values this switch does not list.
        case GError.Type.Enum.unknown_error:
          errorType = API.ErrorType.UnknownError;
          break;
        case GError.Type.Enum.unsupported_log_on_mode:
          errorType = API.ErrorType.UnsupportedLogOnMode;
          break;
        case GError.Type.Enum.user_already_exists:
          errorType = API.ErrorType.UserAlreadyExists;
          break;
        case GError.Type.Enum.user_deactivated:
          errorType = API.ErrorType.UserDeactivated;
          break;
        case GError.Type.Enum.user_name_already_exists:
          errorType = API.ErrorType.UserNameAlreadyExists;
          break;
        case GError.Type.Enum.user_not_logged_on:
          errorType = API.ErrorType.UserNotLoggedOn;
          break;
        case GError.Type.Enum.video_mediafile_absent:
          errorType = API.ErrorType.VideoMediafileAbsent;
          break;
        case GError.Type.Enum.video_not_licensed:
          errorType = API.ErrorType.VideoNotLicensed;
          break;
        case GError.Type.Enum.video_playlist_empty:
          errorType = API.ErrorType.VideoPlaylistEmpty;
          break;
        case GError.Type.Enum.video_playlist_modified:
          errorType = API.ErrorType.VideoPlaylistModified;
          break;
        case GError.Type.Enum.watermark_mismatch:
          errorType = API.ErrorType.WatermarkMismatch;
          break;
        case GError.Type.Enum.watermark_not_available:
          errorType = API.ErrorType.WatermarkNotAvailable;
          break;
        case GError.Type.Enum.watermark_not_supported_use_alternate_method:
          errorType = API.ErrorType.WatermarkNotSupportedUseAlternateMethod;
          break;
        case GError.Type.Enum.concert_mediafile_absent:
          errorType = API.ErrorType.ConcertMediafileAbsent;
          break;
        case GError.Type.Enum.invalid_pairing_code:
          errorType = API.ErrorType.InvalidPairingCode;
          break;
        case GError.Type.Enum.already_redeemed_pairing_code:
          errorType = API.ErrorType.AlreadyRedeemedPairingCode;
          break;
        case GError.Type.Enum.expired_pairing_code:
          errorType = API.ErrorType.ExpiredPairingCode;
          break;
        case GError.Type.Enum.device_not_found:
          errorType = API.ErrorType.DeviceNotFound;
          break;
        case GError.Type.Enum.secured_token_encryption:
          errorType = API.ErrorType.SecuredTokenEncryption;
          break;
        case GError.Type.Enum.invalid_secured_token:
          errorType = API.ErrorType.InvalidSecuredToken;
          break;
        case GError.Type.Enum.expired_secured_token:
          errorType = API.ErrorType.ExpiredSecuredToken;
          break;
        case GError.Type.Enum.unsupported_product:
          errorType = API.ErrorType.UnsupportedProduct;
          break;
        case GError.Type.Enum.pay_pal_error:
          errorType = API.ErrorType.PayPalError;
          break;
        case GError.Type.Enum.invalid_order_state:
          errorType = API.ErrorType.InvalidOrderState;
          break;
        case GError.Type.Enum.order_promo_mismatch:
          errorType = API.ErrorType.OrderPromoMismatch;
          break;
        case GError.Type.Enum.media_not_found:
          errorType = API.ErrorType.MediaNotFound;
          break;
        case GError.Type.Enum.promo_code_already_used:
          errorType = API.ErrorType.PromoCodeAlreadyUsed;
          break;
        case GError.Type.Enum.promo_code_expired:
          errorType = API.ErrorType.PromoCodeExpired;
          break;
        case GError.Type.Enum.promo_code_invalid:
          errorType = API.ErrorType.PromoCodeInvalid;
          break;
        case GError.Type.Enum.promo_code_marked_as_invalid:
          errorType = API.ErrorType.PromoCodeMarkedAsInvalid;
          break;
        case GError.Type.Enum.promo_code_max_user_reached:
          errorType = API.ErrorType.PromoCodeMaxUserReached;
          break;
        case GError.Type.Enum.promo_code_unused:
          errorType = API.ErrorType.PromoCodeUnused;
          break;
        case GError.Type.Enum.promo_code_wrong_context:
          errorType = API.ErrorType.PromoCodeWrongContext;
          break;
        case GError.Type.Enum.concert_not_licensed:
          errorType = API.ErrorType.ConcertNotLicensed;
          break;
        case GError.Type.Enum.sellezo_model_not_found:
          errorType = API.ErrorType.SellezoModelNotFound;
          break;
        case GError.Type.Enum.invalid_oauth_access_token:
          errorType = API.ErrorType.InvalidOauthAccessToken;
          break;
        case GError.Type.Enum.receipt_expired:
          errorType = API.ErrorType.ReceiptExpired;
          break;
        case GError.Type.Enum.receipt_incomplete:
          errorType = API.ErrorType.ReceiptIncomplete;
          break;
      }
      // Reached either from a matching case or with the Unspecified default still in place.
      return errorType;
    }
  }
}
