// A plain stand-in for Unity, written from the calls in src/: Unity is a whole engine that no
// registry serves, so this only lets the game's own scripts run. Here: sound, sprites, UI,
// TextMeshPro and video. Clips are blank placeholders; nothing is drawn or heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TMP_InputField : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value;
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public readonly double length;

        public VideoClip(string name, double length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        /// <summary>
        /// Raised when a playing video reaches its end.
        /// </summary>
        public event EventHandler loopPointReached;

        public VideoClip clip;
        public bool isLooping;

        public bool isPlaying { get; private set; }
        public double time { get; private set; }

        public void Play() => isPlaying = clip != null;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds;
            if (time < clip.length) return;
            time = 0;
            isPlaying = isLooping;
            loopPointReached?.Invoke(this);
        }
    }
}
