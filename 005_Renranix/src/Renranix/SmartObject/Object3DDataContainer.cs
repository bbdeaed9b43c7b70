/*
 * Defines the serializable capture tree: the container holds the root object plus texture and
 * material tables keyed by string, and each node refers to materials by those keys and nests its
 * children.
 */
using System.Collections.Generic;

namespace Renranix.SmartObject
{
    public class Object3DDataContainer
    {
        public Object3DData ObjectData;

        public Dictionary<string, TextureData> Textures;

        public Dictionary<string, MaterialData> Materials;

        public ObjectMetadata Metadata = new ObjectMetadata();
    }

    public class Object3DData
    {
        public string Name;
        public TransformData Transform;
        public Mesh3DData Mesh;
        public string[] Materials;

        public Object3DData[] Children;
    }

    public class ObjectMetadata
    {
        public string Dummy = "";
    }
}
