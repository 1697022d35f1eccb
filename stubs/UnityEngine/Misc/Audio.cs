// Stand-in for Unity's UnityEngine.AudioSource and AudioClip (no engine here, no sound): a source plays for its clip's length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
    }

    public class AudioSource : Behaviour
    {
        float played;
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { if (clip == null || !isActiveAndEnabled) return; played = 0f; isPlaying = true; }
        public void Stop() { isPlaying = false; played = 0f; }
        /// <summary>
        /// Does nothing here and leaves isPlaying as it was, while Unity plays the clip once
        /// alongside the source's own clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) {}
        public void PlayOneShot(AudioClip clip, float volumeScale) {}

        internal override void EngineDeactivated() { Stop(); }

        internal override void EngineUpdate(float dt)
        {
            if (!isPlaying) return;
            played += dt * Mathf.Abs(pitch);
            if (played >= clip.length) { if (loop && clip.length > 0f) played %= clip.length; else Stop(); }
        }
    }
}
