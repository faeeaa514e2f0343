namespace Cyrodor.UI.Core.API.Utils
{
    /// <summary>
    /// Marks an interface as an application service resolved from the container.
    /// </summary>
    public interface IService
    {
    }
}
