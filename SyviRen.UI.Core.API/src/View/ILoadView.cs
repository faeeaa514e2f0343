/*
 * View contract for showing or hiding a loading indicator.
 */
namespace SyviRen.UI.Core.API.View
{
    public interface ILoadView
    {
        void ChangeLoaderVisibility(bool visible);
    }
}
