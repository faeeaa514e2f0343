/*
 * Its only constructor is private and throws, so the type can be named but never instantiated.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System;

    public sealed class CyrodorVoid
    {
        private CyrodorVoid()
        {
            throw new InvalidOperationException("This Class is never supposed to be instantiated");
        }
    }
}
