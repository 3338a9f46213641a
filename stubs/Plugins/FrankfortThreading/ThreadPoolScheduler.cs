// Stand-in for Frankfort.Threading's ThreadPoolScheduler (headless): runs each worker's ExecuteThreadedWork on a
// .NET thread-pool thread; Update (main thread) notices when all have finished, calls the completion event with the
// workers, and then removes the scheduler's GameObject.
using System;
using System.Threading;
using UnityEngine;

namespace Frankfort.Threading
{
    /// <summary>
    /// Workers share a pending count that each one decrements even when it throws, so one failure
    /// never stalls completion; its error is collected under a lock and logged before the callback
    /// runs. A null or empty worker list completes on the next Update. A second start while busy is
    /// logged and ignored.
    /// </summary>
    public class ThreadPoolScheduler : MonoBehaviour
    {
        private IThreadWorkerObject[] workers;
        private ThreadPoolSchedulerEvent onComplete;
        private int pending;
        private bool busy;
        private readonly object errorLock = new object();
        private string errors;

        public void StartASyncThreads(IThreadWorkerObject[] workerObjects, ThreadPoolSchedulerEvent onCompleteCallBack)
        {
            if (busy)
            {
                Debug.LogError("ThreadPoolScheduler: already busy, StartASyncThreads ignored");
                return;
            }
            workers = workerObjects ?? new IThreadWorkerObject[0];
            onComplete = onCompleteCallBack;
            pending = workers.Length;
            busy = true;
            for (int i = 0; i < workers.Length; i++)
            {
                IThreadWorkerObject worker = workers[i];
                ThreadPool.QueueUserWorkItem(delegate (object state) { RunWorker(worker); });
            }
        }

        private void RunWorker(IThreadWorkerObject worker)
        {
            try
            {
                if (worker != null)
                {
                    worker.ExecuteThreadedWork();
                }
            }
            catch (Exception e)
            {
                lock (errorLock)
                {
                    errors += "ThreadPoolScheduler: worker " + worker.GetType().Name + " failed: " + e + "\n";
                }
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }

        void Update()
        {
            if (!busy || Volatile.Read(ref pending) > 0)
            {
                return;
            }
            busy = false;
            string err;
            lock (errorLock)
            {
                err = errors;
                errors = null;
            }
            if (err != null)
            {
                Debug.LogError(err);
            }
            ThreadPoolSchedulerEvent callback = onComplete;
            IThreadWorkerObject[] done = workers;
            onComplete = null;
            workers = null;
            if (callback != null)
            {
                callback(done);
            }
            Destroy(gameObject);
        }
    }
}
