// Stand-in for the Android platform (Mono.Android, Android.Runtime): there is no Android SDK here.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2, DoNotRegister = 16 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
        public int ApiSince { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }

    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>
    /// JavaCast uses "as", so an object that is not a TResult gives null here, while
    /// Xamarin.Android throws InvalidCastException.
    /// </summary>
    public static class Extensions
    {
        /// <summary>Without a VM, a cast is a plain managed cast.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => instance as TResult;
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// This does nothing in this stub, while Xamarin.Android uses it to refresh the app's
        /// resource id values.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Runtime
{
    using System.Collections.Generic;
    using System.Linq;
    using Java.Interop;

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType, isInterface) { }
    }

    /// <summary>One argument of a JNIEnv call: a primitive, or the handle of an object.</summary>
    public struct JValue
    {
        readonly long bits;
        readonly byte kind;

        JValue(long bits, byte kind) { this.bits = bits; this.kind = kind; }

        public JValue(bool value) : this(value ? 1 : 0, 1) { }
        public JValue(sbyte value) : this(value, 2) { }
        public JValue(char value) : this(value, 3) { }
        public JValue(short value) : this(value, 4) { }
        public JValue(int value) : this(value, 5) { }
        public JValue(long value) : this(value, 6) { }
        public JValue(float value) : this(BitConverter.DoubleToInt64Bits(value), 7) { }
        public JValue(double value) : this(BitConverter.DoubleToInt64Bits(value), 8) { }
        public JValue(IntPtr value) : this(value.ToInt64(), 9) { }
        public JValue(IJavaObject value) : this((value?.Handle ?? IntPtr.Zero).ToInt64(), 9) { }

        internal object ToJava() => JavaVm.ToJava(bits, kind);
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate is returned as it is, while Xamarin.Android wraps it so that exceptions are
        /// routed to AndroidEnvironment.UnhandledExceptionRaiser.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    /// <summary>The JNI calls the bindings make, answered by the handle table and the Java class stand-ins.</summary>
    public static unsafe class JNIEnv
    {
        static readonly Dictionary<IntPtr, string> methods = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> methodIds = new Dictionary<string, IntPtr>();
        static long nextMethod = 1;

        public static IntPtr NewString(string text) => text == null ? IntPtr.Zero : JavaVm.NewHandle(text);
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => JavaVm.GetJava(value)?.ToString();
        /// <summary>
        /// Deleting a reference does nothing here, and NewGlobalRef below returns the same handle,
        /// while JNI frees references and gives a new global reference.
        /// </summary>
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteWeakGlobalRef(IntPtr jobject) { }
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static IntPtr ToJniHandle(IJavaObject value) => value?.Handle ?? IntPtr.Zero;
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => JavaVm.IsInstanceOf(JavaVm.GetJava(obj), JavaVm.ClassName(clazz));
        public static IntPtr GetObjectClass(IntPtr jobject) => JavaVm.ClassHandle(JavaVm.ClassNameOf(JavaVm.GetJava(jobject)) ?? "java/lang/Object");
        public static string GetClassNameFromInstance(IntPtr jobject) => (JavaVm.ClassNameOf(JavaVm.GetJava(jobject)) ?? "null").Replace('/', '.');
        public static IntPtr FindClass(string classname) => JavaVm.ClassHandle(classname.Replace('.', '/'));

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            // The class is ignored, so one name and signature share one id across all classes, and
            // an unknown method still gets an id, while JNI raises NoSuchMethodError.
            var member = name + "." + signature;
            lock (methods)
            {
                if (!methodIds.TryGetValue(member, out var id))
                {
                    id = new IntPtr(nextMethod++);
                    methodIds[member] = id;
                    methods[id] = member;
                }
                return id;
            }
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) => Call(jobject, jmethod, null);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Call(jobject, jmethod, parms);
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { fixed (JValue* p = parms) Call(jobject, jmethod, p); }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => JavaVm.ToHandle(Call(jobject, jmethod, null));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => JavaVm.ToHandle(Call(jobject, jmethod, parms));
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms) { fixed (JValue* p = parms) return JavaVm.ToHandle(Call(jobject, jmethod, p)); }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToBoolean(Call(jobject, jmethod, parms));
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt32(Call(jobject, jmethod, parms));
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => Convert.ToInt64(Call(jobject, jmethod, parms));

        static object Call(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            string member;
            lock (methods) member = methods[jmethod];
            var args = new object[JavaVm.ParameterCount(member)];
            for (var i = 0; i < args.Length; i++) args[i] = parms[i].ToJava();
            var java = JavaVm.GetJava(jobject);
            if (java is IJavaObjectStandIn standIn) return standIn.Invoke(member, args);
            throw new Java.Lang.UnsupportedOperationException("The object " + (java?.GetType().Name ?? "null") + " has no Java stand-in for " + member);
        }

        /// <summary>A "mono/..." class (the Java side of a C# object): the object made in C# stands for it.</summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] parameters) => JavaVm.NewPending(jniClassName);
        /// <summary>
        /// The signature and constructor arguments of both overloads and of FinishCreateInstance
        /// are ignored, while Xamarin.Android passes them to the Java constructor.
        /// </summary>
        public static IntPtr StartCreateInstance(Type type, string signature, params JValue[] parameters) =>
            JavaVm.NewPending(type.GetCustomAttributes(typeof(RegisterAttribute), false).OfType<RegisterAttribute>().FirstOrDefault()?.Name ?? type.FullName);
        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] parameters) => JavaVm.FinishPending(instance);

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (!(JavaVm.GetJava(array_ptr) is IList<object> items)) return null;
            var result = Array.CreateInstance(element_type, items.Count);
            for (var i = 0; i < items.Count; i++) result.SetValue(JavaValues.ToManaged(items[i], element_type), i);
            return result;
        }

        public static T[] GetArray<T>(IntPtr array_ptr) => (T[])GetArray(array_ptr, JniHandleOwnership.DoNotTransfer, typeof(T));

        public static IntPtr NewArray<T>(T[] array) => array == null ? IntPtr.Zero : JavaVm.NewHandle(array.Select(a => JavaValues.ToJava(a)).ToList());

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var values = GetArray<T>(src);
            if (values != null) Array.Copy(values, dest, Math.Min(values.Length, dest.Length));
        }

        /// <summary>Writes a C# array's items back into the Java array.</summary>
        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (!(JavaVm.GetJava(dest) is IList<object> items)) return;
            for (var i = 0; i < Math.Min(src.Length, items.Count); i++) items[i] = JavaValues.ToJava(src[i]);
        }
    }

    /// <summary>Conversions between Java-side values and C# values.</summary>
    public static class JavaValues
    {
        public static object ToJava(object value)
        {
            switch (value)
            {
                case null: return null;
                case string _: return value;
                case IJavaObject peer: return JavaVm.GetJava(peer.Handle) ?? value;
                default: return value;
            }
        }

        public static object ToManaged(object java, Type type)
        {
            if (java == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(java)) return java;
            if (type == typeof(string)) return java.ToString();
            if (type.IsPrimitive) return Convert.ChangeType(java, type);
            return Java.Lang.Object.GetObject(JavaVm.ToHandle(java), JniHandleOwnership.DoNotTransfer, type);
        }
    }

    /// <summary>A Java list of any items seen from C#.</summary>
    public static class JavaList
    {
        public static System.Collections.IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JavaList<object>.FromJniHandle(handle, transfer) as System.Collections.IList;
        public static IntPtr ToLocalJniHandle(System.Collections.IList items) => JavaList<object>.ToLocalJniHandle(items?.Cast<object>().ToList());
    }

    /// <summary>A Java array seen from C#: a copy of its items.</summary>
    public static class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JNIEnv.GetArray<T>(handle);
        public static IntPtr ToLocalJniHandle(IList<T> value) => JNIEnv.NewArray(value?.ToArray());
    }

    /// <summary>A Java list seen from C#: a copy of its items.</summary>
    public class JavaList<T> : List<T>
    {
        /// <summary>
        /// The list built here is detached, so changes do not reach the Java list, while
        /// Xamarin.Android's JavaList writes through to Java; JavaArray and JavaDictionary differ
        /// the same way.
        /// </summary>
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (!(JavaVm.GetJava(handle) is System.Collections.IEnumerable items)) return null;
            var list = new JavaList<T>();
            foreach (var item in items) list.Add((T)JavaValues.ToManaged(item, typeof(T)));
            return list;
        }

        public static IntPtr ToLocalJniHandle(IList<T> items) =>
            items == null ? IntPtr.Zero : JavaVm.NewHandle(items.Select(i => JavaValues.ToJava(i)).ToList());
    }

    /// <summary>A Java map seen from C#: a copy of its entries.</summary>
    public class JavaDictionary<K, V> : Dictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (!(JavaVm.GetJava(handle) is System.Collections.IDictionary map)) return null;
            var result = new JavaDictionary<K, V>();
            foreach (System.Collections.DictionaryEntry entry in map)
            {
                result[(K)JavaValues.ToManaged(entry.Key, typeof(K))] = (V)JavaValues.ToManaged(entry.Value, typeof(V));
            }
            return result;
        }

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> map) =>
            map == null ? IntPtr.Zero : JavaVm.NewHandle(map.ToDictionary(kv => JavaValues.ToJava(kv.Key), kv => JavaValues.ToJava(kv.Value)));
    }
}
