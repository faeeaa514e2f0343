/*
 * Image loading built on FFImageLoading: create a blur transformation, load a resource name or a
 * task into an image element, and remove the current or previous image.
 */
using FFImageLoading.Work;

using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IImageImplementor
    {
        ITransformation Blur(int blurRadius);
        void Into(IImageElement imageElement, string resourceName);
        void IntoAsync(IImageElement imageElement, TaskParameter currentTask);
        void RemoveFrom(IImageElement imageElement);
        void RemovePrevious(IImageElement imageElement);
    }
}
