// Stand-in for the FFImageLoading transformation contract: the library is not served on NuGet.
namespace FFImageLoading.Work
{
    /// <summary>
    /// A change applied to a loaded image.
    /// </summary>
    public interface ITransformation
    {
    }
}
