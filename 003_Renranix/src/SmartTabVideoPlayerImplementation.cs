/*
 * Video player that runs the base bookkeeping and then plays the URL in Unity's full-screen
 * handheld movie player.
 */
using System;
using UnityEngine;

namespace Renranix
{
	public class SmartTabVideoPlayerImplementation : SmartTabVideoPlayerBase 
	{
		public override void Pause() 
		{
			base.Pause ();
		}

		public override void Play (string url) 
		{
			base.Play (url);
			PlayOnMobil(url);
		}

		public override void Init()
		{
			base.Init ();
		}

		public override void Stop()
		{
			base.Stop();
		}

		public override void Unpause()
		{
			base.Unpause();
		}

		private void PlayOnMobil(string url)
		{
			try
			{
				Handheld.PlayFullScreenMovie(url, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit);
				// Stop runs as soon as the playback call returns; any exception goes to OnError
				// instead.
				Stop();
			}
			catch (Exception e)
			{
				OnError(e.Message);
			}
		}
	}

}
