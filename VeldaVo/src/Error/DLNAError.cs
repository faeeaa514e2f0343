/*
 * Holds an SDK error's code and message. Only Message is exposed.
 */
namespace VeldaVo.Error
{
    public class DLNAError
    {
        readonly int errorCode;

        public DLNAError(int code, string message)
        {
            errorCode = code;
            Message = message;
        }

        public string Message { get; }
    }
}
