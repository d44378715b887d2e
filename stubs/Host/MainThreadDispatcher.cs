// Stand-in for the UI thread of the Android/Windows host: one thread that runs, in order, what the shared
// code queues with Device.BeginInvokeOnMainThread, timer callbacks and the continuations of awaits begun on
// it (it carries its own SynchronizationContext). What fails there is logged and kept, and WaitForIdle
// rethrows it, as the app would have crashed on a phone.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace RENNONOR.Host.Platform
{
    public sealed class MainThreadDispatcher
    {
        readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        readonly ManualResetEventSlim _idle = new ManualResetEventSlim(true);
        readonly List<Exception> _faults = new List<Exception>();
        readonly object _lock = new object();
        readonly Thread _thread;
        int _pending;

        internal MainThreadDispatcher()
        {
            _thread = new Thread(Run) { Name = "Main (headless UI thread)", IsBackground = true };
            _thread.Start();
        }

        public event EventHandler<Exception> UnhandledException;

        public bool IsMainThread => Thread.CurrentThread == _thread;

        public void Post(Action action)
        {
            lock (_lock)
            {
                if (_pending++ == 0)
                    _idle.Reset();
            }
            _queue.Add(action);
        }

        // Runs the action on the main thread and waits for it; what it throws is thrown here.
        public void Invoke(Action action)
        {
            if (IsMainThread)
            {
                action();
                return;
            }
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { action(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }

        // Waits until nothing is queued or running on the main thread; rethrows what failed there meanwhile.
        public void WaitForIdle(TimeSpan timeout)
        {
            if (IsMainThread)
                throw new InvalidOperationException("WaitForIdle called on the main thread would wait for itself.");
            if (!_idle.Wait(timeout))
                throw new TimeoutException($"The main thread was still busy after {timeout}.");
            Exception[] faults;
            lock (_lock)
            {
                faults = _faults.ToArray();
                _faults.Clear();
            }
            if (faults.Length > 0)
                throw new AggregateException("The main thread failed.", faults);
        }

        void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext(this));
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    FormsHost.Log.WriteLine($"[main thread] unhandled: {e}");
                    lock (_lock)
                        _faults.Add(e);
                    try { UnhandledException?.Invoke(this, e); }
                    catch (Exception handlerFault) { FormsHost.Log.WriteLine($"[main thread] UnhandledException handler failed: {handlerFault}"); }
                }
                finally
                {
                    lock (_lock)
                    {
                        if (--_pending == 0)
                            _idle.Set();
                    }
                }
            }
        }

        sealed class MainThreadSynchronizationContext : SynchronizationContext
        {
            readonly MainThreadDispatcher _dispatcher;

            public MainThreadSynchronizationContext(MainThreadDispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            public override void Post(SendOrPostCallback d, object state) => _dispatcher.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => _dispatcher.Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
