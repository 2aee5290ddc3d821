// Stand-in only: the phone's main (UI) thread, a single thread draining a queue, with the
// SynchronizationContext that await continuations and Device.BeginInvokeOnMainThread post to.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace DeviceStub
{
    sealed class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;
        int pending;

        /// <summary>What the app threw and nobody caught, for the next screen.</summary>
        public readonly ConcurrentQueue<Exception> Errors = new ConcurrentQueue<Exception>();

        public MainThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        /// <summary>Work is queued or running.</summary>
        public bool Busy => Volatile.Read(ref pending) > 0;

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref pending);
            queue.Add((d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == thread) { d(state); return; }
            Exception error = null;
            using var done = new ManualResetEventSlim();
            Post(_ => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } }, null);
            done.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs f on the main thread and returns its result (its exception rethrown).</summary>
        public T Run<T>(Func<T> f)
        {
            T result = default;
            Send(_ => result = f(), null);
            return result;
        }

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (d, state) in queue.GetConsumingEnumerable())
            {
                try { d(state); }
                catch (Exception e) { Errors.Enqueue(e); Console.Error.WriteLine(e); }
                finally { Interlocked.Decrement(ref pending); }
            }
        }

        /// <summary>
        /// Waits until the main thread has nothing queued or running and no thread-pool work is queued
        /// or running (background calls the app awaits), continuously for quietMs; at most maxMs.
        /// </summary>
        public void WaitQuiet(int quietMs = 400, int maxMs = 60000)
        {
            var all = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < quietMs && all.ElapsedMilliseconds < maxMs)
            {
                Thread.Sleep(10);
                ThreadPool.GetAvailableThreads(out int free, out _);
                ThreadPool.GetMaxThreads(out int max, out _);
                if (Volatile.Read(ref pending) > 0 || ThreadPool.PendingWorkItemCount > 0 || free < max)
                    quiet.Restart();
            }
        }
    }
}
