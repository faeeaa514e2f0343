/*
 * A settable rectangle frame, with an event raised when its dimensions change.
 */
using System;
using Cyrodor.UI.Core.API.Structure;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    public interface IFrameProperty
    {
        Rectangle Frame { get; set; }
        event EventHandler<OnFrameChangeEventArgs> OnFrameDimensionsChange;
    }
}
