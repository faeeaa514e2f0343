/*
 * Font styles: six upright weights followed by italic forms of the same six.
 */
namespace Cyrodor.UI.Core.API.Graphic
{
    public enum FontType
    {
        Regular,
        Bold,
        Black,
        Light,
        Thin,
        SemiBold,
        ItalicRegular,
        ItalicBold,
        ItalicBlack,
        ItalicLight,
        ItalicThin,
        ItalicSemibold,
    }
}
