// Stand-in for Android.OS.Looper and Handler: the app's main (UI) thread is a thread of this
// process that runs posted work one item at a time, with a SynchronizationContext that posts back
// to it, so async continuations return to the UI thread as on a device.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Lazy<Looper> main = new Lazy<Looper>(() => new Looper("main"));
        private readonly BlockingCollection<(Action Work, bool Counts)> _queue = new BlockingCollection<(Action, bool)>();
        private readonly Thread _thread;
        private int _pending;
        private long _lastWork = Environment.TickCount64;

        private Looper(string name)
        {
            _thread = new Thread(Loop) { Name = name, IsBackground = true };
            _thread.Start();
        }

        public static Looper MainLooper => main.Value;

        public static Looper MyLooper() => main.IsValueCreated && main.Value.IsCurrentThread ? main.Value : null;

        public Thread Thread => _thread;

        /// <summary>Runs on this looper after each piece of counted work (the screen keeps its pages in step here).</summary>
        internal event Action AfterWork;

        public bool IsCurrentThread => Thread.CurrentThread == _thread;

        /// <summary>Queues work; work that does not count (animation frames) does not keep the looper from being idle.</summary>
        internal void Post(Action work, bool counts = true)
        {
            if (counts)
            {
                Interlocked.Increment(ref _pending);
            }
            _queue.Add((work, counts));
        }

        /// <summary>Runs work on this looper's thread and waits for it (inline when already there).</summary>
        public void Run(Action work)
        {
            if (IsCurrentThread)
            {
                work();
                return;
            }
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { work(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            });
            done.Task.GetAwaiter().GetResult();
        }

        /// <summary>Waits until no counted work has run or waited for <paramref name="quiet"/>, or at most <paramref name="max"/>.</summary>
        public void WaitIdle(TimeSpan quiet, TimeSpan max)
        {
            var end = Environment.TickCount64 + (long)max.TotalMilliseconds;
            while (Environment.TickCount64 < end)
            {
                if (Volatile.Read(ref _pending) == 0 && Environment.TickCount64 - Interlocked.Read(ref _lastWork) >= quiet.TotalMilliseconds)
                {
                    return;
                }
                Thread.Sleep(20);
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            foreach (var (work, counts) in _queue.GetConsumingEnumerable())
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    // On a device this is the crash dialog; here the app keeps running.
                    Console.Error.WriteLine($"FATAL EXCEPTION on main thread: {e}");
                }
                finally
                {
                    if (counts)
                    {
                        try
                        {
                            AfterWork?.Invoke();
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine(e);
                        }
                        Interlocked.Exchange(ref _lastWork, Environment.TickCount64);
                        Interlocked.Decrement(ref _pending);
                    }
                }
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperSynchronizationContext(Looper looper) => _looper = looper;

            public override void Post(SendOrPostCallback d, object state) => _looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => _looper.Run(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    public class Handler : Java.Lang.Object
    {
        private readonly Looper _looper;

        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper) => _looper = looper;

        public Looper Looper => _looper;

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delayMillis))).ContinueWith(_ => _looper.Post(action));
            return true;
        }
    }
}
