/*
 * Adds error handling to LoadModel: SetErrorStatus keeps a readable detail string from the error
 * and switches the status to Error, and subclasses override the empty Retry.
 */
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Model
{
    public abstract class RetryModel : LoadModel, IRetryModel
    {
        internal RetryModel(IUIThreadQueue uiThread) : base(uiThread) { }


        public string LastErrorDetails { get; private set; }

        public virtual void Retry() { }
        public void SetErrorStatus(Error error)
        {
            // A null error, or one without log info, leaves LastErrorDetails null while the status
            // still becomes Error.
            LastErrorDetails = error?.LogErrorInfo?.GetErrorDetailString();
            Status = LoadingStatus.Error;
        }

    }
}
