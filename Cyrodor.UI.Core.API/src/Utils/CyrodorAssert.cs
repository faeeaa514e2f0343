/*
 * Offers debug-only assertions: the generic Assert throws an exception of the requested type
 * carrying the message when its condition is false.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System;
    using System.Diagnostics;
    using System.Reflection;

    public static class CyrodorAssert
    {
        /// <summary>
        /// Conditional DEBUG removes calls, argument evaluation included, from builds without that
        /// symbol.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Assert<T>(bool condition, string message)
            where T : Exception
        {
            if (!condition)
            {
                TypeInfo exceptionTypeInfo = typeof(T).GetTypeInfo();
                ConstructorInfo constructorInfo = null;
                // Uses the first public constructor declared on T that takes exactly one string,
                // in reflection order.
                foreach (var ci in exceptionTypeInfo.DeclaredConstructors)
                {
                    if (ci.IsPublic)
                    {
                        var args = ci.GetParameters();
                        if (1 == args.Length && typeof(string) == args[0].ParameterType)
                        {
                            constructorInfo = ci;
                            break;
                        }
                    }
                }

                if (constructorInfo != null)
                {
                    throw (T)constructorInfo.Invoke(new object[] { message });
                }
                else
                {
                    // Falls back to a plain Exception when T has no such constructor, for example
                    // when it offers only a parameterless one.
                    throw new Exception(message);
                }
            }
        }

        [Conditional("DEBUG")]
        public static void Assert(bool condition, string message)
        {
        }
    }
}
