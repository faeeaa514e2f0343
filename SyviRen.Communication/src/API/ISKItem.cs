using System;

namespace SyviRen.Communication.API
{
    /// <summary>
    /// Base OBject for SK objects.
    /// </summary>
    public interface ISKItem
    {
        /// <summary>
        /// Unique identifier to the item
        /// </summary>
        string ID { get; set; }

        /// <summary>
        /// Name of the item
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Type of element
        /// </summary>
        SKItemType Type { get; set; }
    }
}
