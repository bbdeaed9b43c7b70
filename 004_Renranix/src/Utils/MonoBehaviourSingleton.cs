/*
 * A generic Unity singleton base. Each closed generic type has its own static instance, lock and
 * quitting flag. Instance first searches the scene for an existing T, and if none exists it
 * creates a hidden-named GameObject with T attached and marks it DontDestroyOnLoad. Once any
 * instance's OnDestroy runs, Instance returns null for the rest of the run.
 */
using UnityEngine;

using Renranix.Logging;

namespace Utils 
{
	public class MonoBehaviourSingleton<T, TLoggerFactory> : MonoBehaviour
		where T : MonoBehaviour
		where TLoggerFactory : Utils.Logging.ILoggerFactory, new()
	{
		private static ILogger logger = Renranix.Logging.LoggerFactory.Get(typeof(MonoBehaviourSingleton<T, TLoggerFactory>));

		static T _instance;
		static object _lock = new object();
		static bool applicationIsQuitting = false;

		public static T Instance
		{
			get
			{
				// A destroyed singleton is never recreated, which stops a new object from being
				// spawned during teardown.
				if (applicationIsQuitting)
				{
					logger.Log(LogType.Warning, "[Singleton] Instance '" + typeof(T) + "' already destroyed on application quit. Won't create again - returning null.");
					return null;
				}

				lock (_lock)
				{
					if (_instance == null)
					{
						_instance = (T)FindObjectOfType(typeof(T));

						// When several objects of type T exist, the first one found is cached and
						// returned after a warning.
						if (FindObjectsOfType(typeof(T)).Length > 1)
						{
							logger.Log(LogType.Warning, "[Singleton] Something went really wrong  - there should never be more than 1 singleton!" +
								" Reopenning the scene might fix it.");
							return _instance;
						}

						if (_instance == null)
						{
							GameObject singleton = new GameObject();
							_instance = singleton.AddComponent<T>();
							singleton.name = "(singleton) " + typeof(T).ToString();

							DontDestroyOnLoad(singleton);

							logger.Log("[Singleton] An instance of " + typeof(T) +
								" is needed in the scene, so '" + singleton +
								"' was created with DontDestroyOnLoad.");
						}
						else {
							logger.Log("[Singleton] Using instance already created: " +
								_instance.gameObject.name);
						}
					}

					return _instance;
				}
			}
		}

		protected virtual void OnDestroy()
		{
			// The flag is set on any destroy, not only on quit, so destroying the singleton
			// mid-game also makes later Instance calls return null.
			applicationIsQuitting = true;
		}
	}

}
