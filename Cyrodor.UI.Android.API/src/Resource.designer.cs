namespace Cyrodor.UI.Android.API
{
    /// <summary>
    /// Ids of this library's resources (the theme of its dialogs and the attributes of its views).
    /// </summary>
    public partial class Resource
    {
        public static class Style
        {
            public const int CustomAlertDialog = 0x7f0f0001;
        }

        public static class Styleable
        {
            public static readonly int[] ConstantSizeLayout = { 0x7f040001 };
            public const int ConstantSizeLayout_useRealScreenSize = 0;
        }
    }
}
