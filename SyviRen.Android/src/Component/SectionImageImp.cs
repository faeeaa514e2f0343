/*
 * Wraps a native property element: GetNativeInterface casts its native object to the requested
 * type, and Dispose drops the element, leaving that call nothing to read.
 */
using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.Android.Component
{
    public class SectionImageImp : ISectionImagePropertyImp
    {
        public INativeProperty Element { get; set; }

        public void Dispose()
        {
            Element = null;
        }

        public T GetNativeInterface<T>() where T : class
        {
            return (T)(object)Element.NativeElement;
        }
    }
}
