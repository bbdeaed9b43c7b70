/*
 * Contract for turning a GameObject into a platform-specific byte payload, and for rebuilding one
 * from bytes as a cancellable coroutine that reports through onComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utils;

namespace Renranix.Selvirio
{
    public interface IObject3DDataBuilder
    {
        byte[] Object3DDataBytesFromGameObject(GameObject obj, Platform platform);
        IEnumerator GameObjectFromObject3DDataBytes(Action<GameObject> onComplete, global::Utils.CancellationToken ct,
            byte[] bytes);
    }
}
