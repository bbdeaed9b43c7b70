/*
 * Launches or installs a companion Android app through Unity's Java bridge. IsUrlSchemeSupported
 * and RunApp both take the current Unity activity and ask its package manager for a launch intent
 * for the app id. A null intent is read as "not installed". In that case RunApp opens the market
 * page; otherwise it adds a URI built from the schema and path to the intent and starts it. Java
 * objects are released through using blocks.
 */
using System;
using UnityEngine;
using Renranix.Logging;

namespace Renranix
{
	internal class DeepLinking : IDeepLinking
	{
		public AppLinkInfo GetCompanionAppInfo()
		{
			return new AppLinkInfo
			{
				AppId = "com.renranix.android",
				Schema = "renranix"
			};
		}

		public void ForwardToInstall(AppLinkInfo info)
		{
			var url = string.Format("market://details?id={0}", info.AppId);

			logger.LogFormat(LogTag.Main, LogType.Log, "Forward player to Android market: {0}", url);
			Application.OpenURL(url);
		}

		public bool IsUrlSchemeSupported(AppLinkInfo info)
		{
			using (var currentActivity = GetActivity())
			using (var launchIntent = GetLaunchIntent(currentActivity, info))
			{
				return launchIntent != null;
			}
		}

		public void RunApp(AppLinkInfo info, string path)
		{
			using (var currentActivity = GetActivity())
			using (var launchIntent = GetLaunchIntent(currentActivity, info))
			{
				// Start Renranix app
				if (launchIntent != null)
				{
					var link = string.Format("{0}://{1}", info.Schema, path);
					using (var uriClass = new AndroidJavaClass("android.net.Uri"))
					{
						try
						{
							var uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", link);
							logger.LogFormat(LogTag.Main, LogType.Log, "Run Renranix App, url: {0}", link);
							// The flag value is read as a static field through the intent object
							// itself.
							launchIntent.Call<AndroidJavaObject>("addFlags", launchIntent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK"));
							launchIntent.Call<AndroidJavaObject>("setData", uriObject);
							currentActivity.Call("startActivity", launchIntent);
						}
						catch
						{
							// A failure here is only logged and does not fall back to the install
							// page.
							logger.LogWarning(LogTag.Main, "Error opening Renranix application.");
						}
					}
				}
				// Forward to install page
				else
				{
					ForwardToInstall(info);
				}
			}
		}

		#region Utils

		AndroidJavaObject GetActivity()
		{
			using (var UnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				return UnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}

		AndroidJavaObject GetLaunchIntent(AndroidJavaObject currentActivity, AppLinkInfo info)
		{
			using (var packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
			{
				AndroidJavaObject launchIntent = null;
				try
				{
					// Any exception from the query is swallowed, so the method returns null and
					// callers treat the app as absent.
					launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", info.AppId);
				}
				catch
				{
				}
				return launchIntent;
			}
		}

		#endregion

		static readonly UnityEngine.ILogger logger = LoggerFactory.Get(typeof(DeepLinking));
	}
}
