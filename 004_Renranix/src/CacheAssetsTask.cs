/*
 * Preloads assets for a set of ad spots and reports their asset uids to observers. The first
 * subscriber starts one job per ad spot, and each job callback records a uid or an error, then
 * advances a shared countdown. That countdown drives progress and, at zero, completion. Completion
 * notifies and removes the waiting observers, and later subscribers are answered at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Renranix.Logging;
using UnityEngine;

namespace Renranix {
	internal class CacheAssetsTask : IObservable<List<string>> {
		
		private List<string> result;
		private List<string> errors;
		private List<IObservable<string>> preloadingJobs;

		private List<IObserver<List<string>>> observers;
		private List<IDisposable> unsubscribers;

		private bool finished;

		private class Unsubscriber : IDisposable {
			private IObserver<List<string>> observer;
			private CacheAssetsTask cacheAssetsTask;

			public Unsubscriber(CacheAssetsTask cacheAssetsTask, IObserver<List<string>> observer) {
				this.observer = observer;
				this.cacheAssetsTask = cacheAssetsTask;
			}

			public void Dispose() {
				if (!cacheAssetsTask.observers.Contains(observer)) {
					return;
				}

				cacheAssetsTask.observers.Remove(observer);

				// When the last observer leaves early, any collected errors are logged and every
				// job subscription is disposed.
				if (cacheAssetsTask.observers.Count == 0) {
					if (cacheAssetsTask.errors.Count != 0) {
						logger.LogFormat(LogTag.Log, 
							LogType.Warning, 
							"List of errors of canceled job: {0}{1}", 
							Environment.NewLine, 
							string.Join(Environment.NewLine, cacheAssetsTask.errors.ToArray()));
					}
					
					foreach (var unsubscriber in cacheAssetsTask.unsubscribers) {
						unsubscriber.Dispose();
					}
				}
			}
		}
		
		public CacheAssetsTask(AssetPool assetPool, IEnumerable<string> forAdSpots) {
			result = new List<string>();
			errors = new List<string>();

			observers = new List<IObserver<List<string>>>();
			unsubscribers = new List<IDisposable>();
			
			finished = false;
			
			// Jobs map each ad spot uid to its asset uid and are not subscribed until the first
			// observer arrives.
			preloadingJobs = forAdSpots.Select(uid => assetPool.GetAssetObjectForAdSpot(uid).Convert((x) => x.AssetInfo.Uid)).ToList();
			
			if (preloadingJobs.Count == 0) {
				logger.LogFormat(LogTag.Assets, LogType.Warning, "Pre-loading is triggered for empty list of AdSpots. Verify that AdSpots are synced.");
			}
		}

		public IDisposable Subscribe(IObserver<List<string>> observer) {
			observers.Add(observer);
			
			// A late subscriber is answered at once from the stored result or errors. With no
			// jobs, the result is an empty list.
			if (finished || preloadingJobs.Count == 0) {
				// assume operation completed
				DoComplete();
				
				return new DummyUnsubscriber();
			}
			
			Unsubscriber unsubscriber = new Unsubscriber(this, observer);
			
			if (observers.Count != 1) {
				return unsubscriber;
			}
			
			// A restart after every observer left begins afresh, without the last run's uids,
			// errors or unsubscribers.
			result.Clear();
			errors.Clear();
			unsubscribers.Clear();

			// All job callbacks capture this one count, so Iterate's ref decrement is shared.
			// Callbacks may arrive in any order, so result follows completion order.
			int count = preloadingJobs.Count;
			
			foreach (var preloadingJob in preloadingJobs) {
				unsubscribers.Add(preloadingJob.Subscribe((value) => {
					result.Add(value);
					Iterate(ref count);
				}, (message, error) => {
					if (error) {
						errors.Add(string.Format("Error during resource acquisition: {0} ", message));
					}

					Iterate(ref count);
				}));
			}

			return unsubscriber;
		}
		private void Iterate(ref int count) {
			// Progress is taken before the decrement. With 4 jobs the callbacks report 0, 0.25,
			// 0.5 and 0.75, and DoComplete then reports 1.
			DoOnProgress(1 - (float)count / preloadingJobs.Count);
			
			if (--count == 0) {
				DoComplete();
			}
		}
		private void DoOnProgress(float progress) {
			foreach (var observer in observers) {
				if (observer.OnProgress != null) {
					observer.OnProgress(progress);
				}
			}
		}
		private void DoComplete() {
			finished = true;
				
			DoOnProgress(1);
			
			bool hadErrors = errors.Count != 0;
			
			// Observers are removed from the end, so the newest is notified first. Any recorded
			// error turns each notification into OnInterrupted with the joined messages.
			while (observers.Count > 0) {
				var index = observers.Count - 1;
				var observer = observers[index];
				
				observers.RemoveAt(index);
				
				if (hadErrors && observer.OnInterrupted != null) {
					observer.OnInterrupted(string.Join(Environment.NewLine, errors.ToArray()), true);
				} else if (!hadErrors && observer.OnCompleted != null) {
					observer.OnCompleted(result);
				}
			}
		}
		

		#region Logging

		private static ILogger logger = LoggerFactory.Get(typeof(CacheAssetsTask));

		#endregion
	}
}
