using SyviRen.Communication.API;

namespace SyviRen.Communication.Implementation
{
    /// <summary>
    /// Class that contain build information.
    /// </summary>
    public class BuildInformation : IBuildInformation
    {
        /// <summary>
        /// Gets a value indicating whether is the official production build.
        /// </summary>
        public bool IsProductionBuild { get; set; }
    }
}
