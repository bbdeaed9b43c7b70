/*
 * Registers factories for the device-ID and deep-linking services with a service locator; the
 * Preserve attributes keep these members from being stripped.
 */
using UnityEngine.Scripting;

namespace Renranix
{
	[Preserve]
	public static class NativePlugin
	{
		[Preserve]
		public static void Preserve()
		{
		}
		
		[Preserve]
		public static void Register(Common.NativePlugins.ServiceLocator serviceLocator)
		{
			serviceLocator.RegisterService<IDeviceUIDProvider>(() => new DeviceUIDProvider());
			serviceLocator.RegisterService<IDeepLinking>(() => new DeepLinking());
		}
	}
}
