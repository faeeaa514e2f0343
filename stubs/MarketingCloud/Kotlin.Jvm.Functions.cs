// Stand-in for the Kotlin standard library binding (function types): the Marketing Cloud SDK takes its callbacks as Kotlin functions.
using Android.Runtime;

namespace Kotlin.Jvm.Functions
{
    public interface IFunction1 : IJavaObject
    {
        Java.Lang.Object Invoke(Java.Lang.Object p0);
    }
}
