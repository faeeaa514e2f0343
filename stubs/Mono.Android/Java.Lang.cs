// Stand-in for the Android platform (Java.Lang): there is no Java VM here, objects are plain managed objects.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, Java.Interop.IJavaPeerable
    {
        static readonly Java.Interop.JniPeerMembers members = new XAPeerMembers("java/lang/Object", typeof(Object));

        IntPtr handle;
        readonly bool ownsJavaSide;

        /// <summary>A C# object: it is its own Java object, with a handle given when first asked for.</summary>
        public Object()
        {
            ownsJavaSide = true;
        }

        /// <summary>The peer of an existing Java object (or, with a zero handle, of one that SetHandle gives later).</summary>
        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero && ownsJavaSide && !IsDisposed) handle = Java.Interop.JavaVm.NewPeerHandle(this);
                return handle;
            }
        }

        public Java.Interop.JniObjectReference PeerReference => new Java.Interop.JniObjectReference(Handle);

        public virtual Java.Interop.JniPeerMembers JniPeerMembers => members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual System.Type ThresholdType => JniPeerMembers.ManagedPeerType;

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// transfer is ignored; in Mono.Android it decides what becomes of the incoming JNI
        /// reference, for example whether it is deleted after the peer takes it.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            if (value != IntPtr.Zero) Java.Interop.JavaVm.BindPeer(value, this);
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            Dispose(true);
            IsDisposed = true;
            if (handle != IntPtr.Zero && ownsJavaSide) Java.Interop.JavaVm.Release(handle, this);
            handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each read builds a new Class from the C# type, so Name gives the .NET full name rather
        /// than the Java class name that getClass() gives in Mono.Android.
        /// </summary>
        public Class Class => new Class(GetType());

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class =>
            (T)GetObject(handle, transfer, typeof(T));

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class =>
            GetObject<T>(handle, transfer);

        /// <summary>
        /// The C# object for a handle: its peer when it has one of that type, the object itself when the
        /// Java side holds a C# object, else a new peer (for an interface or abstract class, its Invoker).
        /// </summary>
        public static object GetObject(IntPtr handle, JniHandleOwnership transfer, System.Type type)
        {
            if (handle == IntPtr.Zero) return null;
            var peer = Java.Interop.JavaVm.GetPeer(handle);
            if (peer != null && type.IsInstanceOfType(peer)) return peer;
            var java = Java.Interop.JavaVm.GetJava(handle);
            if (java != null && type.IsInstanceOfType(java)) return java;
            if (java is string text && type.IsAssignableFrom(typeof(String))) return new String(text);
            var peerType = type;
            if (type.IsInterface || type.IsAbstract)
            {
                var name = type.IsGenericType ? type.FullName.Substring(0, type.FullName.IndexOf('`')) : type.FullName;
                peerType = type.Assembly.GetType(name + "Invoker") ?? throw new InvalidCastException("No invoker for " + type.FullName);
                if (peerType.IsGenericTypeDefinition) peerType = peerType.MakeGenericType(type.GetGenericArguments());
            }
            return Activator.CreateInstance(peerType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new object[] { handle, transfer }, null);
        }

        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(float value) => new Float(value);
        public static implicit operator Object(bool value) => new Boolean(value);
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static explicit operator int(Object value) => ((Integer)value).IntValue();
        public static explicit operator float(Object value) => ((Float)value).FloatValue();
        public static explicit operator bool(Object value) => ((Boolean)value).BooleanValue();
        public static explicit operator string(Object value) => value?.ToString();
    }

    public sealed class Class : Object
    {
        public Class(Type type) { Type = type; }
        public static Class FromType(Type type) => new Class(type);
        public Type Type { get; }
        public string Name => Type.FullName;
        public string SimpleName => Type.Name;
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public interface ICharSequence : IJavaObject, IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value ?? ""; }
        public char CharAt(int index) => value[index];
        public int Length() => value.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));
        public override string ToString() => value;
        public IEnumerator<char> GetEnumerator() => value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public static implicit operator String(string s) => s == null ? null : new String(s);
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action action;
        public Runnable() { }
        public Runnable(Action handler) { action = handler; }
        public virtual void Run() => action?.Invoke();
    }

    public class Thread : Object, IRunnable
    {
        readonly IRunnable target;
        System.Threading.Thread thread;

        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread thread, Throwable ex);
        }

        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }

        /// <summary>Threads here are the runtime's own threads, as the looper holds them.</summary>
        public static System.Threading.Thread CurrentThread() => System.Threading.Thread.CurrentThread;

        public Thread() { }
        public Thread(string name) { Name = name; }
        public Thread(IRunnable runnable) { target = runnable; }
        public Thread(Action action) { target = new Runnable(action); }

        public string Name { get; set; }
        public bool IsAlive => thread != null && thread.IsAlive;

        public virtual void Run() => target?.Run();

        public void Start()
        {
            thread = new System.Threading.Thread(Run) { IsBackground = true, Name = Name };
            thread.Start();
        }

        public void Join() => thread?.Join();
        public void Interrupt() => thread?.Interrupt();
    }

    /// <summary>A Java enum constant, as a peer of the Java object.</summary>
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Name() => (Java.Interop.JavaVm.GetJava(Handle) as Java.Interop.IJavaObjectStandIn)?.Invoke("name.()Ljava/lang/String;", new object[0])?.ToString();
        public int Ordinal() => Convert.ToInt32((Java.Interop.JavaVm.GetJava(Handle) as Java.Interop.IJavaObjectStandIn)?.Invoke("ordinal.()I", new object[0]) ?? -1);
        public override string ToString() => Name() ?? base.ToString();
    }

    public sealed class Long : Object
    {
        readonly long value;
        public Long(long value) { this.value = value; }
        public long LongValue() => value;
        public static implicit operator long(Long l) => l.value;
        public override string ToString() => value.ToString();
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// Always zero, with an empty Dispose: a throwable here has no Java-side object, unlike
        /// Mono.Android, where Throwable is a peer with a real handle.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        public void Dispose() { }
        public void PrintStackTrace() => Console.Error.WriteLine(ToString());
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
    }

    public class NullPointerException : RuntimeException
    {
        public NullPointerException() { }
        public NullPointerException(string message) : base(message) { }
    }

    public class ClassCastException : RuntimeException
    {
        public ClassCastException() { }
        public ClassCastException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
    }

    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException() { }
        public UnsupportedOperationException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }
}
