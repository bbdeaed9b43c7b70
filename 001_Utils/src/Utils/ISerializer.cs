using UnityEngine;

namespace Utils 
{
    /// <summary>
    /// Converts objects to and from byte arrays. The format is up to the implementation.
    /// </summary>
    public interface ISerializer
    {
        T DeSerialize<T>(byte[] bytes);

        byte[] Serialize<T>(T obj);
    }
}
