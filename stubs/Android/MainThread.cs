// Stand-in for the phone's main (UI) thread: one dedicated thread that runs posted work in order,
// under a SynchronizationContext, so awaits in UI code come back to it as on a phone.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Android.App
{
    public static class MainThread
    {
        private static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private static readonly Thread _thread = StartThread();

        public static bool IsCurrent => Thread.CurrentThread == _thread;

        public static void Post(Action action) => _queue.Add(action);

        /// <summary>
        /// Runs the function on the main thread and completes with its result.
        /// </summary>
        public static Task<T> InvokeAsync<T>(Func<T> function)
        {
            var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try
                {
                    completion.SetResult(function());
                }
                catch (Exception exception)
                {
                    completion.SetException(exception);
                }
            });
            return completion.Task;
        }

        private static Thread StartThread()
        {
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
                foreach (var action in _queue.GetConsumingEnumerable())
                {
                    try
                    {
                        action();
                    }
                    catch (Exception exception)
                    {
                        // An exception thrown on a phone's main thread ends the app; here it is
                        // printed so the run can be read.
                        Console.WriteLine("Unhandled on the main thread: " + exception);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Name = "main";
            thread.Start();
            return thread;
        }

        private class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state) => MainThread.Post(() => callback(state));

            public override void Send(SendOrPostCallback callback, object state)
            {
                if (IsCurrent)
                    callback(state);
                else
                    InvokeAsync(() => { callback(state); return true; }).Wait();
            }

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
