// Stand-in for Unity's sound, animation and art: AudioSource and Animation only keep isPlaying;
// Sprite and Material are named blank placeholders, and Skybox holds its material (no renderer).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }
}
