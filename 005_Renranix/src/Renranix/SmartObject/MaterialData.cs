/*
 * Holds a serializable snapshot of one material: its name, its shader name and typed shader
 * property values, with textures kept only as hash keys.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Renranix.SmartObject
{
    public class MaterialData
    {
        public string Name;

        public string ShaderName;

        public Dictionary<string, float> ShaderFloats = new Dictionary<string, float>();

        public Dictionary<string, int> ShaderInts = new Dictionary<string, int>();

        public Dictionary<string, Vector4> ShaderVector4s = new Dictionary<string, Vector4>();

        public Dictionary<string, Color> ShaderColors = new Dictionary<string, Color>();

        /// <summary>
        /// Values are TextureData.ByteHash keys into the container's Textures dictionary.
        /// </summary>
        public Dictionary<string, string> ShaderTexturesHashes = new Dictionary<string, string>();
    }
}
