using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    /// <summary>
    /// Base for parameters that fill a login refresh request.
    /// </summary>
    internal abstract class RefreshParameter
    {
        /// <summary>
        /// Fill the proto with parameter.
        /// </summary>
        /// <param name="proto">Request proto</param>
        public abstract void FillProto(ref LoginRefreshRequest proto);
    }
}
