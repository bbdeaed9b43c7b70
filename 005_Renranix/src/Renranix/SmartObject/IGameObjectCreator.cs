/*
 * Declares the coroutine contract for building a GameObject from an Object3DDataContainer and
 * handing it to a callback.
 */
using System;
using System.Collections;
using UnityEngine;
using Utils;

namespace Renranix.SmartObject
{
    public interface IGameObjectCreator
    {
        IEnumerator CreateFromObject3DDataContainer(Action<GameObject> onComplete, CancellationToken ct, Object3DDataContainer obj);
    }
}
