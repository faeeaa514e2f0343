namespace SyviRen.Communication.API
{
    /// <summary>
    /// Item element types
    /// </summary>
    public enum SKItemType
    {
        /// <summary>
        /// Specifies a Karaoke Song element
        /// </summary>
        KaraokeSong,

        /// <summary>
        /// Specifies a Custom element
        /// </summary>
        CustomItem,

        /// <summary>
        /// Specifies an empty element
        /// </summary>
        EmptyItem
    }
}
