/*
 * Hands the advertising-identifier request to Unity's Application and returns its result
 * unchanged.
 */
using UnityEngine;

namespace Renranix
{
	internal class DeviceUIDProvider : IDeviceUIDProvider
	{
		public bool RequestAdvertisingIdentifierAsync(Application.AdvertisingIdentifierCallback delegateMethod)
		{
			return Application.RequestAdvertisingIdentifierAsync(delegateMethod);
		}
	}
}
