/*
 * Lets callers show or hide a view's loader through a single boolean call, where true means
 * visible.
 */
namespace SyviRen.Core.View
{
    public interface ILoadView {
        void ChangeLoaderVisibility(bool visible);
    }
}
