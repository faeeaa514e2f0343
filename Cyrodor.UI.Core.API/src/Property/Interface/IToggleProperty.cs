/*
 * A toggle's checked state and change callback, plus the inherited Enabled flag.
 */
using System;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IToggleProperty: UIElement.IEnabled
    {
        bool Checked { get; set; }
        Action<bool> OnChange { get; set; }
    }
}
