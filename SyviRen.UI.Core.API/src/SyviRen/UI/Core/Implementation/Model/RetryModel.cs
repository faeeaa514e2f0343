/*
 * Base for load models that record a failure and can be asked to retry: SetErrorStatus stores the
 * error's detail string and sets Status to Error, while Retry does nothing unless a subclass
 * overrides it.
 */
using Communication.Galaxie.Model;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Model;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.Implementation.Model
{
    public abstract class RetryModel : LoadModel , IRetryModel
    {
        public string LastErrorDetails { get; private set; }

        internal RetryModel(IUIThreadQueue uiThread) : base(uiThread)
        {
        }

        public virtual void Retry()
        {
        }

        public void SetErrorStatus(Error error)
        {
            // A null error or missing log info leaves the details null.
            LastErrorDetails = error?.LogErrorInfo?.GetErrorDetailString();
            Status = LoadingStatus.Error;
        }
    }
}
