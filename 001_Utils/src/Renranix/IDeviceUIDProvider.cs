/*
 * Contract for requesting the device advertising identifier through Unity's asynchronous callback.
 */
using UnityEngine;

namespace Renranix
{
    public interface IDeviceUIDProvider
    {
        bool RequestAdvertisingIdentifierAsync(Application.AdvertisingIdentifierCallback delegateMethod);
    }
}
