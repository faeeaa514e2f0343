// Stand-in for the Android platform (Android.OS): there is no Android SDK here. The main looper is a
// plain queue that the host pumps on its own thread (Looper.PrepareMainLooper, then Looper.PumpMain).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Java.Lang;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        sealed class Message
        {
            public long When;
            public long Seq;
            public IRunnable Runnable;
            public Handler Target;
            public bool Delayed;
        }

        [ThreadStatic] static Looper current;
        static Looper mainLooper;
        static readonly object mainLock = new object();
        static readonly Stopwatch clock = Stopwatch.StartNew();

        readonly List<Message> queue = new List<Message>();
        long seq;
        bool quitting;

        public System.Threading.Thread Thread { get; private set; }

        internal static long Now => clock.ElapsedMilliseconds;

        public static Looper MainLooper
        {
            get
            {
                lock (mainLock)
                {
                    return mainLooper ?? (mainLooper = new Looper());
                }
            }
        }

        public static Looper MyLooper() => current;

        /// <summary>Makes the calling thread the main (UI) thread.</summary>
        public static void PrepareMainLooper()
        {
            // Calling this again just rebinds the main looper to the calling thread, while Android
            // throws IllegalStateException once the main looper has been prepared.
            var looper = MainLooper;
            looper.Thread = System.Threading.Thread.CurrentThread;
            current = looper;
        }

        public static void Prepare()
        {
            // A second call on the same thread is ignored here, while Android throws a
            // RuntimeException, as only one Looper may be created per thread.
            if (current != null) return;
            current = new Looper { Thread = System.Threading.Thread.CurrentThread };
        }

        /// <summary>
        /// Runs the work due on the main looper now, in order; with includeDelayed, delayed work too.
        /// Returns how many ran; without countDelayed, work posted with a delay (a timer) is not counted.
        /// </summary>
        public static int PumpMain(bool includeDelayed = false, bool countDelayed = true) => MainLooper.RunPending(includeDelayed, countDelayed);

        public bool IsCurrentThread => System.Threading.Thread.CurrentThread == Thread;

        /// <summary>Runs the queued work that is due (or all of it with includeDelayed); returns how many ran.</summary>
        public int RunPending(bool includeDelayed = false, bool countDelayed = true)
        {
            var count = 0;
            while (true)
            {
                Message next;
                lock (queue)
                {
                    next = Peek(includeDelayed ? long.MaxValue : Now);
                    if (next == null) return count;
                    queue.Remove(next);
                }
                next.Runnable.Run();
                if (countDelayed || !next.Delayed) count++;
            }
        }

        /// <summary>Runs the queue on the calling thread until Quit.</summary>
        public static void Loop()
        {
            // Android throws a RuntimeException here, not an InvalidOperationException.
            var looper = current ?? throw new InvalidOperationException("No looper on this thread");
            while (true)
            {
                Message next;
                lock (looper.queue)
                {
                    while (true)
                    {
                        if (looper.quitting) return;
                        next = looper.Peek(Now);
                        if (next != null) break;
                        var wait = looper.NextDelay();
                        Monitor.Wait(looper.queue, wait);
                    }
                    looper.queue.Remove(next);
                }
                next.Runnable.Run();
            }
        }

        public void Quit()
        {
            lock (queue)
            {
                quitting = true;
                queue.Clear();
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// This drops all pending work, as Quit does, while Android's QuitSafely still runs the
        /// messages already due.
        /// </summary>
        public void QuitSafely() => Quit();

        internal bool Enqueue(Handler target, IRunnable runnable, long delayMillis)
        {
            lock (queue)
            {
                if (quitting) return false;
                queue.Add(new Message { When = Now + System.Math.Max(0, delayMillis), Seq = seq++, Runnable = runnable, Target = target, Delayed = delayMillis > 0 });
                Monitor.PulseAll(queue);
                return true;
            }
        }

        internal void Remove(Handler target, IRunnable runnable)
        {
            lock (queue)
            {
                queue.RemoveAll(m => m.Target == target && (runnable == null || m.Runnable == runnable));
            }
        }

        Message Peek(long now)
        {
            Message best = null;
            foreach (var m in queue)
            {
                if (m.When > now) continue;
                if (best == null || m.When < best.When || (m.When == best.When && m.Seq < best.Seq)) best = m;
            }
            return best;
        }

        int NextDelay()
        {
            if (queue.Count == 0) return Timeout.Infinite;
            long min = long.MaxValue;
            foreach (var m in queue) min = System.Math.Min(min, m.When);
            return (int)System.Math.Max(1, min - Now);
        }
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// A thread with no looper silently gets the main looper here, while Android's
        /// parameterless Handler constructor throws on such a thread.
        /// </summary>
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { Looper = looper; }

        public Looper Looper { get; }

        public bool Post(IRunnable r) => Looper.Enqueue(this, r, 0);
        public bool Post(Action action) => Post(new Runnable(action));
        public bool PostDelayed(IRunnable r, long delayMillis) => Looper.Enqueue(this, r, delayMillis);
        public bool PostDelayed(Action action, long delayMillis) => PostDelayed(new Runnable(action), delayMillis);
        public void RemoveCallbacks(IRunnable r) => Looper.Remove(this, r);
        /// <summary>
        /// The token is ignored and every callback of this handler is removed, while Android
        /// removes only those posted with that token unless the token is null.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => Looper.Remove(this, null);
    }

    public class HandlerThread : Java.Lang.Thread
    {
        readonly ManualResetEventSlim ready = new ManualResetEventSlim(false);
        Looper looper;

        public HandlerThread(string name) : base(name) { }

        public Looper Looper
        {
            get
            {
                // This blocks until Run has started, even if the thread was never started, while
                // Android returns null for a thread that is not alive.
                ready.Wait();
                return looper;
            }
        }

        public override void Run()
        {
            Looper.Prepare();
            looper = Looper.MyLooper();
            ready.Set();
            Looper.Loop();
        }

        public bool Quit()
        {
            looper?.Quit();
            return looper != null;
        }
    }

    public static class Process
    {
        /// <summary>Raised instead of ending the process; the host decides what a kill means.</summary>
        public static event Action<int> KillRequested;

        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        public static void KillProcess(int pid) => KillRequested?.Invoke(pid);
    }

    public enum BuildVersionCodes
    {
        Base = 1, JellyBean = 16, Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33, CurDevelopment = 10000
    }

    public static class Build
    {
        public static string Manufacturer { get; set; } = "stand-in";
        public static string Model { get; set; } = "host";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
            public static string Release { get; set; } = "13";
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal IReadOnlyDictionary<string, object> Values => values;
        internal void Put(string key, object value) => values[key] = value;
        public void PutString(string key, string value) => values[key] = value;
        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;
        public void PutInt(string key, int value) => values[key] = value;
        public int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public void PutBoolean(string key, bool value) => values[key] = value;
        public void PutLong(string key, long value) => values[key] = value;
        public void PutFloat(string key, float value) => values[key] = value;
        public void PutDouble(string key, double value) => values[key] = value;
        public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;
        public bool ContainsKey(string key) => values.ContainsKey(key);
    }
}
