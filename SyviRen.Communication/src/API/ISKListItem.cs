using Cyrodor.UI.Core.API.Graphic;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Interface of item to be presented in a list.
    /// </summary>
    public interface ISKListItem: ISKItem
    {
        /// <summary>
        /// Home Image to display when an item is in a list
        /// </summary>
        string HomeImage { get; set; }

        /// <summary>
        /// System.string of the image asset for use in featured layouts
        /// </summary>
        string HeaderImage { get; set; }

        /// <summary>
        /// Gradient of the item
        /// </summary>
        GradientInfo Gradient { get; set; }
    }
}
