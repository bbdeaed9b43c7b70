/*
 * Declares the contract for capturing a GameObject hierarchy into an Object3DDataContainer.
 */
using UnityEngine;

namespace Renranix.SmartObject
{
    public interface ITBSOCreator
    {
        Object3DDataContainer CreateFromGameObject(GameObject gameObject);
    }
}
