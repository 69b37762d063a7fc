// Stand-in for the Unity engine (assets): blank placeholders for the art and sound that is not here.
namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }
}
