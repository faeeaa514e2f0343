namespace SyviRen.Communication.API
{
    /// <summary>
    /// Provides information about the build
    /// </summary>
    public interface IBuildInformation
    {
        /// <summary>
        /// Indicates whether or not this is a Production Build
        /// </summary>
        bool IsProductionBuild { get; }
    }
}
