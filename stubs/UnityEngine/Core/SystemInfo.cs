// Stands in for UnityEngine.SystemInfo: facts about this machine.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    public static class SystemInfo
    {
        /// <summary>SHA-1 hex of the machine id (or the machine name), as Unity's is a hex hash.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(machineId))).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            get { return Environment.MachineName; }
        }

        public static DeviceType deviceType
        {
            get { return Application.isMobilePlatform ? DeviceType.Handheld : DeviceType.Desktop; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }
    }
}
