// Stand-in for the Android platform (Java.Interop): there is no Java VM here.
using System;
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

    public static class JavaObjectExtensions
    {
        /// <summary>Without a VM, a cast is a plain managed cast.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            return instance as TResult;
        }
    }
}

namespace Java.Interop
{
    // The JNI layer generated bindings call: there is no Java VM here, so a call into Java does
    // nothing and gives Java's defaults (null reference, 0, false).
    public interface IJavaPeerable { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle) { Handle = handle; }
        public IntPtr Handle { get; }
    }

    public struct JniArgumentValue
    {
        readonly long value;
        public JniArgumentValue(IntPtr value) { this.value = value.ToInt64(); }
        public JniArgumentValue(bool value) { this.value = value ? 1 : 0; }
        public JniArgumentValue(int value) { this.value = value; }
        public JniArgumentValue(long value) { this.value = value; }
        public JniArgumentValue(float value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(double value) { this.value = BitConverter.DoubleToInt64Bits(value); }
        public JniArgumentValue(JniObjectReference value) { this.value = value.Handle.ToInt64(); }
    }

    public sealed class JniType
    {
        public JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => default;
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerType = new JniType(jniPeerTypeName);
            ManagedPeerType = managedPeerType;
        }

        public JniType JniPeerType { get; }
        public Type ManagedPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; } = new JniInstanceMethods();
        public JniInstanceFields InstanceFields { get; } = new JniInstanceFields();
        public JniStaticMethods StaticMethods { get; } = new JniStaticMethods();
        public JniStaticFields StaticFields => staticFields ?? (staticFields = new JniStaticFields(JniPeerType.Name));
        JniStaticFields staticFields;
    }

    public sealed unsafe class JniInstanceMethods
    {
        public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) => default;
        public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) { }
        public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
        public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
    }

    public sealed class JniInstanceFields
    {
        public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => default;
        public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => false;
        public int GetInt32Value(string encodedMember, IJavaPeerable self) => 0;
        public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, bool value) { }
        public void SetValue(string encodedMember, IJavaPeerable self, int value) { }
    }

    public sealed unsafe class JniStaticMethods
    {
        public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
        public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) { }
    }

    /// <summary>A Java static object field (e.g. an enum constant) is one object: the same handle for each read.</summary>
    public sealed class JniStaticFields
    {
        static readonly System.Collections.Generic.Dictionary<string, IntPtr> fields = new System.Collections.Generic.Dictionary<string, IntPtr>();
        readonly string typeName;

        public JniStaticFields(string typeName) { this.typeName = typeName; }

        public JniObjectReference GetObjectValue(string encodedMember)
        {
            lock (fields)
            {
                string key = typeName + "." + encodedMember;
                if (!fields.TryGetValue(key, out var handle))
                {
                    handle = new IntPtr(-(fields.Count + 1));
                    fields[key] = handle;
                }
                return new JniObjectReference(handle);
            }
        }
    }
}
