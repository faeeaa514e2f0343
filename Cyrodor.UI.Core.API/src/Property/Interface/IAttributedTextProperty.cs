/*
 * Write-only attributed text for an element.
 */
using Cyrodor.UI.Core.API.Component;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IAttributedTextProperty
    {
        AttributedText AttributedText { set; }
    }
}
