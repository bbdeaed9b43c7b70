// Stands in for UnityEngine.AndroidJavaObject/AndroidJavaClass and UnityEngine.Handheld: an Android
// device WITHOUT the companion app (no launch intent for any package), and a movie player that only
// prints the URL.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        /// <summary>The activity hands out a package manager; the package manager knows no package.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getPackageManager") return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            return default(T);
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            return default(T);
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Hidden = 3
    }

    public enum FullScreenMovieScalingMode
    {
        None = 0,
        AspectFit = 1,
    }

    public static class Handheld
    {
        /// <summary>Stand-in only: the last movie asked for.</summary>
        public static string lastMovieURL { get; private set; }

        /// <summary>Prints the URL and returns at once, as a movie that ended.</summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            lastMovieURL = path;
            Console.Out.WriteLine("PlayFullScreenMovie: " + path);
            return true;
        }

        internal static void Reset()
        {
            lastMovieURL = null;
        }
    }
}
