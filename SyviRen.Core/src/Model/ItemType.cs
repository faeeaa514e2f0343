namespace SyviRen.Core.Model
{
    /// <summary>
    /// Kinds of list cells, stored in a cell model's ItemType so a list knows which cell to build.
    /// </summary>
    public static class ItemType
    {
        public const int Song = 0;
        public const int Search = 1;
        public const int AddSong = 2;
        public const int SettingItem = 3;
        public const int Artist = 4;
    }
}
