// Stands in for Easy Mobile's native sharing (EasyMobile.MobileNativeShare): images are saved as PNG under
// Application.persistentDataPath as the asset does; no share sheet opens: the share is printed and the last
// one kept in the stand-in-only SharedImagePath and SharedMessage until a player reset.
using System.IO;
using UnityEngine;

namespace EasyMobile
{
    public static class MobileNativeShare
    {
        /// <summary>Stand-in only: the last share (null before any).</summary>
        public static string SharedImagePath { get; private set; }

        public static string SharedMessage { get; private set; }

        /// <summary>Captures the screen into persistentDataPath/filename.png and returns that path.</summary>
        public static string SaveScreenshot(string filename)
        {
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            texture.Apply();
            return SaveTexture2D(texture, filename);
        }

        public static void ShareImage(string imagePath, string message, string subject = "")
        {
            SharedImagePath = imagePath;
            SharedMessage = message;
            AssetsLoop.Keep(Forget);
            Debug.Log("Easy Mobile share: " + imagePath + " \"" + message + "\" " + subject);
        }

        private static void Forget()
        {
            SharedImagePath = null;
            SharedMessage = null;
        }

        public static void ShareTexture2D(Texture2D texture, string filename, string message, string subject = "")
        {
            ShareImage(SaveTexture2D(texture, filename), message, subject);
        }

        private static string SaveTexture2D(Texture2D texture, string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename + ".png");
            File.WriteAllBytes(path, texture.EncodeToPNG());
            return path;
        }
    }
}
