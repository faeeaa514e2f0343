// Stand-in for the Android platform (AndroidX.Annotations): there is no Android SDK here; the annotation only marks the member.
using System;

namespace AndroidX.Annotations
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class RequiresApiAttribute : Attribute
    {
        public int Value { get; set; }
    }
}
