// Stand-in for the Android device: the UI thread. Work posted to it runs one item at a time,
// with a synchronization context that posts back to it; after each item the host is told, so
// it can follow the visible page.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace DeviceHost
{
    public class UiThread : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private int _pending;

        public event Action AfterEach;
        public event Action<Exception> Failed;

        public UiThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        public void Enqueue(Action action)
        {
            Interlocked.Increment(ref _pending);
            _queue.Add(action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is rethrown here.
        /// </summary>
        public void Invoke(Action action)
        {
            if (IsCurrent) { action(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) throw error;
        }

        /// <summary>
        /// Waits until nothing is queued or running for a moment (work may come back from other
        /// threads), or the timeout passes.
        /// </summary>
        public void WaitIdle(int timeoutMs = 15000)
        {
            var start = DateTime.UtcNow;
            int quiet = 0;
            while (quiet < 3 && (DateTime.UtcNow - start).TotalMilliseconds < timeoutMs)
            {
                Thread.Sleep(20);
                quiet = Volatile.Read(ref _pending) == 0 ? quiet + 1 : 0;
            }
        }

        private void Loop()
        {
            SetSynchronizationContext(this);
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                    AfterEach?.Invoke();
                }
                catch (Exception e)
                {
                    Failed?.Invoke(e);
                }
                finally
                {
                    Interlocked.Decrement(ref _pending);
                }
            }
        }
    }
}
