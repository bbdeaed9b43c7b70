/*
 * Turns serialized 3D object bytes into a Unity GameObject and a GameObject back into bytes. It
 * uses services fetched from ServiceLocator at construction. Reading deserializes in a separate
 * thread and then passes the result to the GameObject creator. Writing converts the object for the
 * given platform and serializes it.
 */
using System;
using System.Collections;
using Utils;

namespace Renranix.SmartObject
{
    public class Object3DDataBuilder : Renranix.Selvirio.IObject3DDataBuilder
    {
        public const int CurrentSelvirioFileVersion = 1;
        private ISerializer serializer = null;
        private IGameObjectCreator gameObjectCreator = null;
        private IPlatformSpecificService<ITBSOCreator> selvirioCreator = null;

        public Object3DDataBuilder()
        {
            serializer = ServiceLocator.Instance.GetService<ISerializer>();
            gameObjectCreator = ServiceLocator.Instance.GetService<IGameObjectCreator>();
            selvirioCreator = ServiceLocator.Instance.GetService<IPlatformSpecificService<ITBSOCreator>>();
        }

        public IEnumerator GameObjectFromObject3DDataBytes(Action<UnityEngine.GameObject> onComplete, CancellationToken ct, byte[] bytes)
        {
            Object3DDataContainer objData = null;
            if (onComplete == null)
            {
                // Because this method is an iterator, the check throws only when the caller starts
                // enumerating, not when the method is called.
                throw new ArgumentNullException("onComplete", "onComplete handler is not provided");
            }

            yield return ThreadedTask.ExecuteInSeparateThread(() =>
            {
                objData = serializer.DeSerialize<Object3DDataContainer>(bytes);
            });

            // objData is set inside the threaded lambda, so a null value here means
            // deserialization produced no object.
            if (objData == null)
            {
                throw new InvalidOperationException("Problem occurred during selvirio object deserialization");
            }
            
            yield return gameObjectCreator.CreateFromObject3DDataContainer(onComplete, ct, objData);
        }

        public byte[] Object3DDataBytesFromGameObject(UnityEngine.GameObject obj, Platform platform)
        {
            var objData = selvirioCreator.Get(platform).CreateFromGameObject(obj);
            return serializer.Serialize(objData);
        }
    }
}
