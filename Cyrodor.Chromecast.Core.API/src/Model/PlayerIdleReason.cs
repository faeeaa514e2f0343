/*
 * Reasons the player can be idle; IdleReasonNone is the default value.
 */
namespace Cyrodor.Chromecast.Core.API.Model {
    public enum PlayerIdleReason {
        IdleReasonNone,
        IdleReasonError,
        IdleReasonCanceled,
        IdleReasonFinished,
        IdleReasonInterrupted
    }
}
