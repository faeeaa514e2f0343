/*
 * An exception carrying a DLNAError. FromServiceCommandError copies an SDK error's code and
 * message, so failed commands surface as this type.
 */
using Com.Connectsdk.Service.Command;
using Exception = System.Exception;

namespace VeldaVo.Error
{
    public class DLNAException : Exception
    {
        public DLNAException(DLNAError error) : base(error.Message)
        {
            Error = error;
        }

        public DLNAError Error { get; }

        public static VeldaVo.Error.DLNAException FromServiceCommandError(ServiceCommandError error) =>
            new DLNAException(new DLNAError(error.Code, error.Message));
    }
}
