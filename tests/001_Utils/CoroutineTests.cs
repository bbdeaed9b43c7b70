/*
 * Checks the Utils coroutine helpers by driving them through PlayerHost on a fresh Executor object
 * for every test. Each coroutine body reports its outcome through its callbacks, and Watch turns
 * every outcome into one string in events, so a test can assert the exact list of outcomes. The
 * cases cover a single task ending in a result, an error or a cancel; Next chains that pass a
 * result on and carry failures and cancels to the tail; a ParallelCoroutineExecutor that completes
 * once all children do and ends only once otherwise; a shared CancellationTokenSource;
 * ThreadedTask on a worker or the calling thread; and JobScheduler slices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;
using Xunit;
using CancellationToken = Utils.CancellationToken;
using CancellationTokenSource = Utils.CancellationTokenSource;

namespace Tests.Utils
{
    public class Executor : MonoBehaviour
    {
    }

    /// <summary>
    /// The Player collection keeps xUnit from running these tests in parallel with others of that
    /// collection, so static state such as PlayerHost and Application.platform is not changed by
    /// two tests at once.
    /// </summary>
    [Collection("Player")]
    public class CoroutineTests
    {
        private readonly MonoBehaviour executor;
        private readonly List<string> events = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from PlayerHost.Reset()
        /// with its own executor and an empty events list.
        /// </summary>
        public CoroutineTests()
        {
            PlayerHost.Reset();
            executor = new GameObject("Executor").AddComponent<Executor>();
        }

        /// <summary>
        /// Ends no earlier than the second frame and after a 0.1 s wait; "error" throws, "none"
        /// ends without calling complete (which the tests expect to be reported as a cancel), and
        /// any other mode completes with value.
        /// </summary>
        private static IEnumerator Body(Action<int> complete, CancellationToken ct, string mode, int value)
        {
            yield return null;
            yield return new WaitForSeconds(0.1f);
            if (mode == "error") throw new InvalidOperationException("boom");
            if (mode != "none") complete(value);
        }

        /// <summary>
        /// Each outcome appends exactly one line ("done &lt;result&gt;", "canceled" or "error
        /// &lt;message&gt;"), so asserting events equal to a single string also proves that only
        /// one outcome fired.
        /// </summary>
        private ICoroutine<T> Watch<T>(ICoroutine<T> coroutine)
        {
            return coroutine.SubscribeOnComplete(r => events.Add("done " + r))
                .SubscribeOnCanceled(() => events.Add("canceled"))
                .SubscribeOnError(e => events.Add("error " + e.Message));
        }

        [Theory]
        [InlineData("ok", "done 42")]
        [InlineData("error", "error boom")]
        [InlineData("none", "canceled")]
        [InlineData("cancel", "canceled")]
        public void TaskReportsResultErrorOrCancel(string mode, string expected)
        {
            var coroutine = Watch(CoroutineEx.Create<int>((c, ct) => Body(c, ct, mode, 42)));
            coroutine.Run(executor);
            PlayerHost.Step(0.05f);
            // After the 0.05 s step Body is still in its 0.1 s wait, so for "cancel" it never
            // reaches complete; the 0.2 s run then lets every other mode finish.
            if (mode == "cancel") coroutine.CancellationTokenSource.Cancel();
            PlayerHost.Run(0.2f);
            Assert.Equal(new[] { expected }, events);
            Assert.Equal(mode == "ok", coroutine.IsComplete);
        }

        [Theory]
        [InlineData("ok", "done v42")]
        [InlineData("error", "error boom")]
        public void NextPipesResultAndTailHearsHeadFailures(string mode, string expected)
        {
            var tail = CoroutineEx.Create<int>((c, ct) => Body(c, ct, mode, 42))
                .Next<string>((c, ct, previous) => Step(() => c("v" + previous)));
            Watch(tail).Run(executor);
            PlayerHost.Run(0.5f);
            Assert.Equal(new[] { expected }, events);
        }

        [Fact]
        public void CancellingTheChainReachesTheTail()
        {
            var tail = CoroutineEx.Create<int>((c, ct) => Body(c, ct, "ok", 1)).Next<int>((c, ct, p) => Body(c, ct, "ok", p + 1));
            Watch(tail).Run(executor);
            PlayerHost.Step(0.05f);
            // The tail's source is cancelled while the head is still waiting, and the test
            // requires a cancel report and no done for either link.
            tail.CancellationTokenSource.Cancel();
            PlayerHost.Run(0.5f);
            Assert.Contains("canceled", events);
            Assert.DoesNotContain(events, e => e.StartsWith("done"));
        }

        /// <summary>
        /// Runs action after one yielded frame, well before Body's 0.1 s wait is over.
        /// </summary>
        private static IEnumerator Step(Action action)
        {
            yield return null;
            action();
        }

        [Fact]
        public void ParallelExecutorFillsResultWhenAllComplete()
        {
            // The Step child adds 2 after one frame and the Body child adds 1 after its 0.1 s
            // wait, so the list fills in completion order [2, 1], not in Add order; after 0.05 s
            // one child is still running and result stays null.
            var parallel = new ParallelCoroutineExecutor<List<int>>(executor, new List<int>())
                .Add(CoroutineEx.Create<int>((c, ct) => Body(c, ct, "ok", 1)), (x, r) => r.Add(x))
                .Add(CoroutineEx.Create<int>((c, ct) => Step(() => c(2))), (x, r) => r.Add(x));
            List<int> result = null;
            parallel.SubscribeOnComplete(r => result = r);
            parallel.Run(executor);
            PlayerHost.Step(0.05f);
            Assert.Null(result);
            PlayerHost.Run(0.3f);
            Assert.Equal(new[] { 2, 1 }, result);
        }

        [Theory]
        [InlineData("error", "error bad")]
        [InlineData("child", "canceled")]
        [InlineData("parent", "canceled")]
        public void ParallelExecutorEndsOnceAndStopsTheOthers(string stop, string expected)
        {
            // The quick child fails, or ends without completing (a cancel), or is stopped by its parent.
            var slow = CoroutineEx.Create<int>((c, ct) => Body(c, ct, "ok", 1));
            var parallel = new ParallelCoroutineExecutor<List<int>>(executor, new List<int>())
                .Add(slow, (x, r) => r.Add(x))
                .Add(CoroutineEx.Create<int>((c, ct) => Step(() => { if (stop == "error") throw new InvalidOperationException("bad"); })), (x, r) => r.Add(x));
            Watch(parallel).Run(executor);
            if (stop == "parent") parallel.CancellationTokenSource.Cancel();
            PlayerHost.Run(0.3f);
            Assert.Equal(new[] { expected }, events);
            // The slow child is still in its 0.1 s wait when the quick one ends, so the executor
            // must have requested its cancel, and it never completes.
            Assert.True(slow.CancellationTokenSource.IsCancelationRequested);
            Assert.False(slow.IsComplete);
        }

        [Fact]
        public void ParallelExecutorCancelledBeforeItsLastChildCompletesOnlyCancels()
        {
            // The child completes in the frame after the cancel, before the parent polls its token.
            var parallel = new ParallelCoroutineExecutor<List<int>>(executor, new List<int>())
                .Add(CoroutineEx.Create<int>((c, ct) => Step(() => c(1))), (x, r) => r.Add(x));
            Watch(parallel).Run(executor);
            parallel.CancellationTokenSource.Cancel();
            PlayerHost.Run(0.3f);
            Assert.Equal(new[] { "canceled" }, events);
        }

        [Fact]
        public void SharedTokenSourceCancelsEveryCoroutine()
        {
            var cts = new CancellationTokenSource();
            // A CoroutineDelegate body gets a plain callback, so Step(c) completes with no value;
            // both coroutines share cts, and one Cancel before any frame ends both as canceled.
            Watch(CoroutineEx.Create(new CoroutineDelegate((c, ct) => Step(c)), cts)).Run(executor);
            Watch(CoroutineEx.Create<int>((c, ct) => Body(c, ct, "ok", 1), cts)).Run(executor);
            cts.Cancel();
            PlayerHost.Run(0.3f);
            Assert.Equal(new[] { "canceled", "canceled" }, events);
        }

        [Theory]
        [InlineData(RuntimePlatform.LinuxPlayer, false)]
        [InlineData(RuntimePlatform.WebGLPlayer, false)]
        [InlineData(RuntimePlatform.LinuxPlayer, true)]
        public void ThreadedTaskRunsActionAndRaisesItsFailure(RuntimePlatform platform, bool fail)
        {
            // Application.platform is static and set per case; the last assert expects the action
            // on the test's own thread for WebGLPlayer and on another thread otherwise.
            Application.platform = platform;
            int worker = 0;
            var task = Watch(CoroutineEx.Create(new CoroutineDelegate((c, ct) => Threaded(c, () =>
            {
                worker = Environment.CurrentManagedThreadId;
                if (fail) throw new InvalidOperationException("worker");
            }))));
            task.Run(executor);
            // Waits for an outcome rather than a fixed time, since the worker thread may finish in
            // any frame.
            Frames.RunUntil(() => events.Count > 0, 0.01f);
            // A worker failure must be reported with the fixed message "Thread processing
            // exception", not the action's own "worker", and a CoroutineDelegate's result prints
            // as Utils.Nothing.
            Assert.Equal(fail ? "error Thread processing exception" : "done Utils.Nothing", Assert.Single(events));
            Assert.Equal(platform == RuntimePlatform.WebGLPlayer, worker == Environment.CurrentManagedThreadId);
        }

        /// <summary>
        /// complete runs only once the coroutine resumes past the yielded ThreadedTask.
        /// </summary>
        private static IEnumerator Threaded(Action complete, Action action)
        {
            yield return ThreadedTask.ExecuteInSeparateThread(action);
            complete();
        }

        [Fact]
        public void JobSchedulerTakesOneSlicePerFrame()
        {
            var scheduler = new JobScheduler<string>();
            executor.StartCoroutine(scheduler.Run(Job()));
            PlayerHost.Step(0.01f);
            // After the first step the scheduler has not yet reached the value slice; after the
            // second it is complete.
            Assert.False(scheduler.IsComplete);
            PlayerHost.Step(0.01f);
            Assert.True(scheduler.IsComplete);
            Assert.Equal("value", scheduler.Result);
        }

        private static IEnumerable<SchedulerIteration<string>> Job()
        {
            yield return SchedulerIteration<string>.Idle();
            yield return SchedulerIteration<string>.Idle();
            yield return new SchedulerIteration<string>("value");
            // Never taken: Result must be "value", so the scheduler stops at the first slice that
            // carries a value.
            yield return new SchedulerIteration<string>("never");
        }
    }
}
