using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    /// <summary>
    /// Base log on parameter class that can filled in the LoginRequest.
    /// </summary>
    internal abstract class LogOnParameter
    {

        /// <summary>
        /// Fill the proto with parameter.
        /// </summary>
        /// <param name="proto">Request proto</param>
        public abstract void FillProto(ref LoginRequest proto);
    }
}
