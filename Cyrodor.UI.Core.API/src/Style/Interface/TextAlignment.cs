/*
 * A flags enum, so horizontal and vertical values combine: Left | Top gives 2 + 8 = 10.
 */
using System;

namespace Cyrodor.UI.Core.API.Style.Interface
{
    [Flags]
    public enum TextAlignment
    {
        Left = 2,
        Right = 4,
        Top = 8,
        Bottom = 16,
        Center = 32
    }
}
