// Stand-in for the Android platform (Java.Interop): there is no Java VM here. Handles name managed objects in
// a table; a call that a binding makes into a Java class goes to the managed stand-in registered for that
// class (JavaClassStandIn), and the objects that stand-in makes (IJavaObjectStandIn) answer the calls made
// on them. A C# object handed to the Java side is its own Java object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    public static class JavaObjectExtensions
    {
        /// <summary>Without a VM, a cast is a plain managed cast.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return instance as TResult;
        }
    }

    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public enum JniObjectReferenceType { Invalid = 0, Local = 1, Global = 2, WeakGlobal = 3 }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle, JniObjectReferenceType type = JniObjectReferenceType.Local)
        {
            Handle = handle;
            Type = type;
        }

        public IntPtr Handle { get; }
        public JniObjectReferenceType Type { get; }
        public bool IsValid => Handle != IntPtr.Zero;
    }

    /// <summary>One argument of a call: a primitive, or the handle of an object.</summary>
    public struct JniArgumentValue
    {
        internal readonly long Bits;
        internal readonly byte Kind;

        JniArgumentValue(long bits, byte kind) { Bits = bits; Kind = kind; }

        public JniArgumentValue(bool value) : this(value ? 1 : 0, 1) { }
        public JniArgumentValue(sbyte value) : this(value, 2) { }
        public JniArgumentValue(char value) : this(value, 3) { }
        public JniArgumentValue(short value) : this(value, 4) { }
        public JniArgumentValue(int value) : this(value, 5) { }
        public JniArgumentValue(long value) : this(value, 6) { }
        public JniArgumentValue(float value) : this(BitConverter.DoubleToInt64Bits(value), 7) { }
        public JniArgumentValue(double value) : this(BitConverter.DoubleToInt64Bits(value), 8) { }
        public JniArgumentValue(IntPtr value) : this(value.ToInt64(), 9) { }
        public JniArgumentValue(JniObjectReference value) : this(value.Handle.ToInt64(), 9) { }

        internal object ToJava() => JavaVm.ToJava(Bits, Kind);
    }

    /// <summary>What a Java-side object made by a stand-in answers.</summary>
    public interface IJavaObjectStandIn
    {
        /// <summary>The JNI name of its class, e.g. "com/example/Device".</summary>
        string JniTypeName { get; }

        /// <summary>A method, named "name.(signature)return"; arguments are strings, numbers, booleans or objects.</summary>
        object Invoke(string member, object[] args);

        object GetField(string member);
        void SetField(string member, object value);
        bool IsInstanceOf(string jniTypeName);
    }

    /// <summary>The stand-in for one Java class: its constructors, static methods and static fields.</summary>
    public abstract class JavaClassStandIn
    {
        protected JavaClassStandIn(string jniTypeName) { JniTypeName = jniTypeName; }

        public string JniTypeName { get; }

        public virtual object NewInstance(string signature, object[] args) => throw Missing("<init>" + signature);
        public virtual object InvokeStatic(string member, object[] args) => throw Missing(member);
        public virtual object GetStaticField(string member) => throw Missing(member);

        protected Java.Lang.UnsupportedOperationException Missing(string member) =>
            new Java.Lang.UnsupportedOperationException(JniTypeName + "." + member + " has no stand-in");

        /// <summary>"name.(sig)ret" gives "name".</summary>
        public static string NameOf(string member)
        {
            var dot = member.IndexOf('.');
            return dot < 0 ? member : member.Substring(0, dot);
        }
    }

    /// <summary>The stand-in for a Java enum class: each constant is one object, the same for each read of its static field.</summary>
    public abstract class JavaEnumStandIn : JavaClassStandIn
    {
        readonly Dictionary<string, Constant> constants = new Dictionary<string, Constant>();

        protected JavaEnumStandIn(string jniTypeName, params string[] names) : base(jniTypeName)
        {
            for (var i = 0; i < names.Length; i++) constants[names[i]] = new Constant(jniTypeName, names[i], i);
        }

        public override object GetStaticField(string member) => constants.TryGetValue(NameOf(member), out var constant) ? constant : throw Missing(member);

        sealed class Constant : IJavaObjectStandIn
        {
            readonly string name;
            readonly int ordinal;

            public Constant(string jniTypeName, string name, int ordinal) { JniTypeName = jniTypeName; this.name = name; this.ordinal = ordinal; }

            public string JniTypeName { get; }

            public object Invoke(string member, object[] args)
            {
                switch (NameOf(member))
                {
                    case "name": case "toString": return name;
                    case "ordinal": return ordinal;
                    default: throw new Java.Lang.UnsupportedOperationException(JniTypeName + "." + member + " has no stand-in");
                }
            }

            public object GetField(string member) => throw new Java.Lang.UnsupportedOperationException(JniTypeName + "." + member + " has no stand-in");
            public void SetField(string member, object value) => throw new Java.Lang.UnsupportedOperationException(JniTypeName + "." + member + " has no stand-in");
            public bool IsInstanceOf(string jniTypeName) => jniTypeName == JniTypeName || jniTypeName == "java/lang/Enum";
        }
    }

    /// <summary>Marks a JavaClassStandIn found by its Java class name when a binding first reaches the class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassStandInAttribute : Attribute
    {
        public JavaClassStandInAttribute(string jniTypeName) { JniTypeName = jniTypeName; }
        public string JniTypeName { get; }
    }

    public sealed class JniType
    {
        public JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JavaVm.ClassHandle(name), JniObjectReferenceType.Global);
        }

        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        JniType type;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType) : this(jniPeerTypeName, managedPeerType, false) { }

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            InstanceFields = new JniInstanceFields(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType => type ?? (type = new JniType(JniPeerTypeName));
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticFields StaticFields { get; }

        public sealed unsafe class JniInstanceMethods
        {
            readonly JniPeerMembers members;
            internal JniInstanceMethods(JniPeerMembers members) { this.members = members; }

            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                var javaObject = JavaVm.Class(members.JniPeerTypeName).NewInstance(constructorSignature, JavaVm.Args(constructorSignature, parameters));
                return new JniObjectReference(JavaVm.NewHandle(javaObject));
            }

            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }

            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call(encodedMember, self, parameters);
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVm.Ref(Call(encodedMember, self, parameters));
            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVm.Ref(Call(encodedMember, self, parameters));
            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVm.Ref(Call(encodedMember, self, parameters));
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToBoolean(Call(encodedMember, self, parameters));
            public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToBoolean(Call(encodedMember, self, parameters));
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, self, parameters));
            public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, self, parameters));
            public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64(Call(encodedMember, self, parameters));
            public long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToInt64(Call(encodedMember, self, parameters));
            public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToSingle(Call(encodedMember, self, parameters));
            public double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Convert.ToDouble(Call(encodedMember, self, parameters));

            object Call(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) =>
                JavaVm.StandIn(self.PeerReference.Handle).Invoke(encodedMember, JavaVm.Args(encodedMember, parameters));
        }

        public sealed unsafe class JniStaticMethods
        {
            readonly JniPeerMembers members;
            internal JniStaticMethods(JniPeerMembers members) { this.members = members; }

            public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => Call(encodedMember, parameters);
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => JavaVm.Ref(Call(encodedMember, parameters));
            public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => Convert.ToBoolean(Call(encodedMember, parameters));
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => Convert.ToInt32(Call(encodedMember, parameters));
            public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => Convert.ToInt64(Call(encodedMember, parameters));
            public double InvokeDoubleMethod(string encodedMember, JniArgumentValue* parameters) => Convert.ToDouble(Call(encodedMember, parameters));

            object Call(string encodedMember, JniArgumentValue* parameters) =>
                JavaVm.Class(members.JniPeerTypeName).InvokeStatic(encodedMember, JavaVm.Args(encodedMember, parameters));
        }

        public sealed class JniInstanceFields
        {
            readonly JniPeerMembers members;
            internal JniInstanceFields(JniPeerMembers members) { this.members = members; }

            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => JavaVm.Ref(Get(encodedMember, self));
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => Convert.ToBoolean(Get(encodedMember, self));
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => Convert.ToInt32(Get(encodedMember, self));
            public long GetInt64Value(string encodedMember, IJavaPeerable self) => Convert.ToInt64(Get(encodedMember, self));
            public double GetDoubleValue(string encodedMember, IJavaPeerable self) => Convert.ToDouble(Get(encodedMember, self));
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => Set(encodedMember, self, JavaVm.GetJava(value.Handle));
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, int value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, long value) => Set(encodedMember, self, value);
            public void SetValue(string encodedMember, IJavaPeerable self, double value) => Set(encodedMember, self, value);

            object Get(string encodedMember, IJavaPeerable self) => JavaVm.StandIn(self.PeerReference.Handle).GetField(encodedMember);
            void Set(string encodedMember, IJavaPeerable self, object value) => JavaVm.StandIn(self.PeerReference.Handle).SetField(encodedMember, value);
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;
            internal JniStaticFields(JniPeerMembers members) { this.members = members; }

            public JniObjectReference GetObjectValue(string encodedMember) => JavaVm.Ref(JavaVm.Class(members.JniPeerTypeName).GetStaticField(encodedMember));
            public bool GetBooleanValue(string encodedMember) => Convert.ToBoolean(JavaVm.Class(members.JniPeerTypeName).GetStaticField(encodedMember));
            public int GetInt32Value(string encodedMember) => Convert.ToInt32(JavaVm.Class(members.JniPeerTypeName).GetStaticField(encodedMember));
        }
    }

    /// <summary>The handle table and the registry of Java class stand-ins.</summary>
    public static class JavaVm
    {
        sealed class Entry
        {
            public object Java;
            public object Peer;
        }

        sealed class ClassObject
        {
            public ClassObject(string name) { Name = name; }
            public string Name { get; }
        }

        sealed class PendingObject
        {
            public PendingObject(string name) { Name = name; }
            public string Name { get; }
        }

        static readonly object gate = new object();
        static readonly Dictionary<IntPtr, Entry> handles = new Dictionary<IntPtr, Entry>();
        static readonly Dictionary<object, IntPtr> handleOf = new Dictionary<object, IntPtr>(new SameObject());
        static readonly Dictionary<string, IntPtr> classHandles = new Dictionary<string, IntPtr>();
        static readonly Dictionary<string, JavaClassStandIn> classes = new Dictionary<string, JavaClassStandIn>();
        static long next = 0x10000;

        public static void RegisterClass(JavaClassStandIn standIn)
        {
            lock (gate) classes[standIn.JniTypeName] = standIn;
        }

        /// <summary>The stand-in of a Java class: registered, or found by its [JavaClassStandIn] attribute.</summary>
        public static JavaClassStandIn Class(string jniTypeName)
        {
            lock (gate)
            {
                if (classes.TryGetValue(jniTypeName, out var standIn)) return standIn;
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (var type in types)
                {
                    var attribute = type.GetCustomAttribute<JavaClassStandInAttribute>();
                    if (attribute?.JniTypeName == jniTypeName && typeof(JavaClassStandIn).IsAssignableFrom(type))
                    {
                        var found = (JavaClassStandIn)Activator.CreateInstance(type, true);
                        RegisterClass(found);
                        return found;
                    }
                }
            }
            throw new Java.Lang.UnsupportedOperationException("No stand-in for the Java class " + jniTypeName);
        }

        /// <summary>The handle of a Java-side object: the same object keeps the same handle.</summary>
        internal static IntPtr NewHandle(object javaObject)
        {
            lock (gate)
            {
                if (javaObject != null && !(javaObject is string) && !javaObject.GetType().IsValueType && handleOf.TryGetValue(javaObject, out var known)) return known;
                var handle = new IntPtr(++next);
                handles[handle] = new Entry { Java = javaObject };
                if (javaObject != null && !(javaObject is string) && !javaObject.GetType().IsValueType) handleOf[javaObject] = handle;
                return handle;
            }
        }

        sealed class SameObject : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y) => ReferenceEquals(x, y);
            public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }

        internal static IntPtr NewPeerHandle(object peer)
        {
            lock (gate)
            {
                var handle = new IntPtr(++next);
                handles[handle] = new Entry { Java = peer, Peer = peer };
                handleOf[peer] = handle;
                return handle;
            }
        }

        internal static IntPtr ClassHandle(string name)
        {
            lock (gate)
            {
                if (!classHandles.TryGetValue(name, out var handle))
                {
                    handle = new IntPtr(++next);
                    handles[handle] = new Entry { Java = new ClassObject(name) };
                    classHandles[name] = handle;
                }
                return handle;
            }
        }

        internal static IntPtr NewPending(string jniClassName) => NewHandle(new PendingObject(jniClassName));

        internal static void BindPeer(IntPtr handle, object peer)
        {
            lock (gate)
            {
                if (!handles.TryGetValue(handle, out var entry)) handles[handle] = entry = new Entry { Java = peer };
                entry.Peer = peer;
            }
        }

        /// <summary>A "mono/..." class made from C#: its Java object is the C# object itself.</summary>
        internal static void FinishPending(IntPtr handle)
        {
            lock (gate)
            {
                if (handles.TryGetValue(handle, out var entry) && entry.Java is PendingObject)
                {
                    entry.Java = entry.Peer;
                    handleOf[entry.Peer] = handle;
                }
            }
        }

        /// <summary>A C# object that is its own Java object is forgotten when it is disposed.</summary>
        internal static void Release(IntPtr handle, object peer)
        {
            lock (gate)
            {
                if (handles.TryGetValue(handle, out var entry) && ReferenceEquals(entry.Java, peer))
                {
                    handles.Remove(handle);
                    handleOf.Remove(peer);
                }
            }
        }

        /// <summary>The Java-side object of a handle (a string, a stand-in object, or a C# object handed over).</summary>
        public static object GetJava(IntPtr handle)
        {
            if (handle == IntPtr.Zero) return null;
            lock (gate) return handles.TryGetValue(handle, out var entry) ? entry.Java : null;
        }

        internal static object GetPeer(IntPtr handle)
        {
            lock (gate) return handles.TryGetValue(handle, out var entry) ? entry.Peer : null;
        }

        /// <summary>The handle for a Java-side value: a C# peer's own handle, else a new one.</summary>
        public static IntPtr ToHandle(object javaValue)
        {
            switch (javaValue)
            {
                case null: return IntPtr.Zero;
                case IJavaObject peer when peer.Handle != IntPtr.Zero: return peer.Handle;
                default: return NewHandle(javaValue);
            }
        }

        internal static JniObjectReference Ref(object javaValue) => new JniObjectReference(ToHandle(javaValue));

        internal static IJavaObjectStandIn StandIn(IntPtr handle)
        {
            var java = GetJava(handle);
            if (java is IJavaObjectStandIn standIn) return standIn;
            throw new Java.Lang.UnsupportedOperationException("The object " + (java?.GetType().Name ?? "null") + " has no Java stand-in");
        }

        internal static string ClassName(IntPtr handle) => GetJava(handle) is ClassObject c ? c.Name : null;

        internal static string ClassNameOf(object java)
        {
            switch (java)
            {
                case null: return null;
                case string _: return "java/lang/String";
                case IJavaObjectStandIn standIn: return standIn.JniTypeName;
                case PendingObject pending: return pending.Name;
                default:
                    return java.GetType().GetCustomAttribute<RegisterAttribute>(false)?.Name ?? "java/lang/Object";
            }
        }

        internal static bool IsInstanceOf(object java, string jniTypeName)
        {
            if (java == null || jniTypeName == null) return false;
            if (jniTypeName == "java/lang/Object") return true;
            if (java is IJavaObjectStandIn standIn) return standIn.IsInstanceOf(jniTypeName);
            if (java is string) return jniTypeName == "java/lang/String" || jniTypeName == "java/lang/CharSequence";
            var type = java.GetType();
            return type.GetInterfaces().Concat(Ancestors(type))
                .Any(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == jniTypeName);
        }

        static IEnumerable<Type> Ancestors(Type type)
        {
            for (var t = type; t != null; t = t.BaseType) yield return t;
        }

        internal static object ToJava(long bits, byte kind)
        {
            switch (kind)
            {
                case 1: return bits != 0;
                case 2: return (sbyte)bits;
                case 3: return (char)bits;
                case 4: return (short)bits;
                case 5: return (int)bits;
                case 6: return bits;
                case 7: return (float)BitConverter.Int64BitsToDouble(bits);
                case 8: return BitConverter.Int64BitsToDouble(bits);
                case 9: return GetJava(new IntPtr(bits));
                default: return null;
            }
        }

        /// <summary>How many parameters a JNI signature "(...)R" (or "name.(...)R") has.</summary>
        public static int ParameterCount(string signature)
        {
            var start = signature.IndexOf('(');
            if (start < 0) return 0;
            var count = 0;
            for (var i = start + 1; i < signature.Length && signature[i] != ')'; i++)
            {
                while (signature[i] == '[') i++;
                if (signature[i] == 'L') i = signature.IndexOf(';', i);
                count++;
            }
            return count;
        }

        internal static unsafe object[] Args(string signature, JniArgumentValue* parameters)
        {
            var args = new object[ParameterCount(signature)];
            for (var i = 0; i < args.Length; i++) args[i] = parameters[i].ToJava();
            return args;
        }
    }
}
