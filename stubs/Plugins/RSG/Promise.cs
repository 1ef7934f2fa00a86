// Stand-in for the RSG promise library (C# promises for Unity): Promise, IPromise, Then, Catch,
// Done, All and Sequence, written from the game's callers. A promise resolves or rejects once;
// handlers added before that wait for it, handlers added after it run at once, and every Then
// gives a new promise that settles when its handler's work is done, so chains run in order.
using System;
using System.Collections.Generic;

namespace RSG
{
    public enum PromiseState
    {
        Pending,
        Rejected,
        Resolved
    }

    public interface IPromise
    {
        PromiseState CurState { get; }
        IPromise Then(Action onResolved);
        IPromise Then(Func<IPromise> onResolved);
        IPromise Then(Action onResolved, Action<Exception> onRejected);
        IPromise Then(Func<IPromise> onResolved, Action<Exception> onRejected);
        IPromise Catch(Action<Exception> onRejected);
        void Done();
        void Done(Action onResolved);
        void Done(Action onResolved, Action<Exception> onRejected);
    }

    public class Promise : IPromise
    {
        PromiseState state = PromiseState.Pending;
        Exception rejectionException;
        readonly List<Action> resolveHandlers = new List<Action>();
        readonly List<Action<Exception>> rejectHandlers = new List<Action<Exception>>();

        public PromiseState CurState { get { return state; } }

        public Promise()
        {
        }

        /// <summary>The resolver gets the resolve and reject calls; an exception it throws rejects.</summary>
        public Promise(Action<Action, Action<Exception>> resolver)
        {
            try
            {
                resolver(Resolve, Reject);
            }
            catch (Exception ex)
            {
                if (state == PromiseState.Pending)
                    Reject(ex);
            }
        }

        public void Resolve()
        {
            if (state != PromiseState.Pending)
                throw new InvalidOperationException("A promise can only be resolved while pending; it is " + state);
            state = PromiseState.Resolved;
            Action[] handlers = resolveHandlers.ToArray();
            ClearHandlers();
            foreach (Action handler in handlers)
                handler();
        }

        public void Reject(Exception ex)
        {
            if (state != PromiseState.Pending)
                throw new InvalidOperationException("A promise can only be rejected while pending; it is " + state);
            rejectionException = ex;
            state = PromiseState.Rejected;
            Action<Exception>[] handlers = rejectHandlers.ToArray();
            ClearHandlers();
            foreach (Action<Exception> handler in handlers)
                handler(ex);
        }

        void ClearHandlers()
        {
            resolveHandlers.Clear();
            rejectHandlers.Clear();
        }

        /// <summary>Runs one of the two when this promise settles (at once if it already has).</summary>
        void AddHandlers(Action onResolved, Action<Exception> onRejected)
        {
            if (state == PromiseState.Resolved)
                onResolved();
            else if (state == PromiseState.Rejected)
                onRejected(rejectionException);
            else
            {
                resolveHandlers.Add(onResolved);
                rejectHandlers.Add(onRejected);
            }
        }

        public IPromise Then(Action onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Func<IPromise> onResolved)
        {
            return Then(onResolved, null);
        }

        public IPromise Then(Action onResolved, Action<Exception> onRejected)
        {
            Promise next = new Promise();
            AddHandlers(() =>
            {
                try
                {
                    if (onResolved != null)
                        onResolved();
                }
                catch (Exception ex)
                {
                    next.Reject(ex);
                    return;
                }
                next.Resolve();
            }, ex => next.Handle(ex, onRejected));
            return next;
        }

        /// <summary>
        /// The next promise follows the one that onResolved returns. A rejection passes down the
        /// chain to the next Catch; when onRejected is given it handles it and the chain resolves.
        /// </summary>
        public IPromise Then(Func<IPromise> onResolved, Action<Exception> onRejected)
        {
            Promise next = new Promise();
            AddHandlers(() =>
            {
                IPromise inner;
                try
                {
                    inner = onResolved != null ? onResolved() : Resolved();
                }
                catch (Exception ex)
                {
                    next.Reject(ex);
                    return;
                }
                if (inner == null)
                {
                    next.Resolve();
                    return;
                }
                Promise innerPromise = inner as Promise;
                if (innerPromise != null)
                    innerPromise.AddHandlers(next.Resolve, next.Reject);
                else
                    inner.Then(next.Resolve, next.Reject);
            }, ex => next.Handle(ex, onRejected));
            return next;
        }

        /// <summary>Settles this (the next) promise after a rejection upstream.</summary>
        void Handle(Exception ex, Action<Exception> onRejected)
        {
            if (onRejected == null)
            {
                Reject(ex);
                return;
            }
            try
            {
                onRejected(ex);
            }
            catch (Exception thrown)
            {
                Reject(thrown);
                return;
            }
            Resolve();
        }

        public IPromise Catch(Action<Exception> onRejected)
        {
            return Then((Action)null, onRejected);
        }

        /// <summary>Ends a chain: a rejection that no handler took is reported to the log.</summary>
        public void Done()
        {
            Done(null, null);
        }

        public void Done(Action onResolved)
        {
            Done(onResolved, null);
        }

        public void Done(Action onResolved, Action<Exception> onRejected)
        {
            Then(onResolved, onRejected).Catch(ReportUnhandled);
        }

        static void ReportUnhandled(Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }

        public static IPromise Resolved()
        {
            Promise promise = new Promise();
            promise.Resolve();
            return promise;
        }

        public static IPromise Rejected(Exception ex)
        {
            Promise promise = new Promise();
            promise.Reject(ex);
            return promise;
        }

        public static IPromise All(params IPromise[] promises)
        {
            return All((IEnumerable<IPromise>)promises);
        }

        /// <summary>Resolves when every promise has resolved; rejects with the first rejection.</summary>
        public static IPromise All(IEnumerable<IPromise> promises)
        {
            List<IPromise> list = new List<IPromise>(promises);
            if (list.Count == 0)
                return Resolved();

            Promise all = new Promise();
            int remaining = list.Count;
            foreach (IPromise promise in list)
            {
                promise.Then(() =>
                {
                    remaining--;
                    if (remaining == 0 && all.CurState == PromiseState.Pending)
                        all.Resolve();
                }, ex =>
                {
                    if (all.CurState == PromiseState.Pending)
                        all.Reject(ex);
                }).Done();
            }
            return all;
        }

        public static IPromise Sequence(params Func<IPromise>[] fns)
        {
            return Sequence((IEnumerable<Func<IPromise>>)fns);
        }

        /// <summary>Starts each step only when the one before it has resolved.</summary>
        public static IPromise Sequence(IEnumerable<Func<IPromise>> fns)
        {
            IPromise chain = Resolved();
            foreach (Func<IPromise> fn in fns)
            {
                Func<IPromise> step = fn;
                chain = chain.Then(step);
            }
            return chain;
        }
    }
}
