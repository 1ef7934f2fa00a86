/*
 * Lets other threads run delegates on the thread that constructed the instance. Calls made on that
 * thread run at once, while calls from any other thread are queued and run only when the owning
 * thread calls ProcessQueue. Each call is wrapped in an AsyncResult whose wait handle is set after
 * the delegate finishes. EndInvoke waits on that handle, rethrows a captured exception and returns
 * the delegate's return value. The queue is the only state shared between threads, and every
 * access to it is under a lock on the queue.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;

public class DeferredSynchronizeInvoke : ISynchronizeInvoke {
	private Thread mainThread;
	private Queue<AsyncResult> toExecute = new Queue<AsyncResult>();

	public DeferredSynchronizeInvoke() {
		mainThread = Thread.CurrentThread;
	}

	public bool InvokeRequired {
		get {
			return mainThread.ManagedThreadId != Thread.CurrentThread.ManagedThreadId;
		}
	}

	public IAsyncResult BeginInvoke(Delegate method, object[] args) {
		AsyncResult result = new AsyncResult() {
			method = method,
			args = args,
			IsCompleted = false,
			manualResetEvent = new ManualResetEvent(false)
		};

		if (InvokeRequired) {
			lock (toExecute) {
				toExecute.Enqueue(result);
			}
		}
		else {
			result.Invoke();
			result.CompletedSynchronously = true;
		}

		return result;
	}

	public object EndInvoke(IAsyncResult result) {
		if (!result.IsCompleted) {
			result.AsyncWaitHandle.WaitOne();
		}
		AsyncResult asyncResult = result as AsyncResult;
		if (asyncResult != null && asyncResult.Error != null) {
			throw asyncResult.Error;
		}
		return result.AsyncState;
	}

	public object Invoke(Delegate method, object[] args) {
		// From another thread this blocks until the owning thread next runs ProcessQueue.
		if (InvokeRequired) {
			IAsyncResult res = BeginInvoke(method, args);
			return EndInvoke(res);
		}
		else {
			// DynamicInvoke wraps an exception thrown by the target in a
			// TargetInvocationException, and the same wrapped exception is what AsyncResult
			// captures in Error.
			return method.DynamicInvoke(args);
		}
	}

	public void ProcessQueue() {
		if (Thread.CurrentThread != mainThread) {
			throw new Exception("must be called from the same thread it was created on (created on thread id: " + mainThread.ManagedThreadId + ", called from thread id: " + Thread.CurrentThread.ManagedThreadId);
		}

		AsyncResult command = null;
		while (true) {
			lock (toExecute) {
				// The lock is released before command.Invoke, so other threads can enqueue while a
				// delegate runs, and items queued meanwhile are picked up in the same pass.
				if (toExecute.Count == 0) {
					break;
				}
				command = toExecute.Dequeue();
			}
			command.Invoke();
		}
	}

	class AsyncResult : IAsyncResult {
		public Delegate method { get; set; }
		public object[] args { get; set; }
		public bool IsCompleted { get; set; }
		public System.Threading.WaitHandle AsyncWaitHandle { get { return manualResetEvent; } }
		public ManualResetEvent manualResetEvent { get; set; }
		public object AsyncState { get; set; }
		public bool CompletedSynchronously { get; set; }
		public Exception Error { get; set; }

		public void Invoke() {
			try {
				AsyncState = method.DynamicInvoke(args);
			}
			catch (Exception e) {
				Error = e;
			}
			finally {
				IsCompleted = true;
				manualResetEvent.Set();
			}
		}
	}
}
