// Stand-in for Unity's Sprite: a texture with a name; nothing is drawn.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite(Texture2D texture)
        {
            this.texture = texture;
            name = texture != null ? texture.name : "";
        }

        public Texture2D texture { get; private set; }

        /// <summary>The rectangle and pivot are not kept: nothing is drawn.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite(texture);
        }
    }
}
