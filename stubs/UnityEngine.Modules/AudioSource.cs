// Stand-in for UnityEngine.AudioSource: records what it is told (clip, volume, playing or stopped,
// one-shot clips); no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float m_Volume = 1f;
        internal readonly List<AudioClip> oneShots = new List<AudioClip>();

        public AudioClip clip { get; set; }

        // Kept within 0..1, as Unity does.
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = value < 0f ? 0f : value > 1f ? 1f : value; }
        }

        // Playing from Play until Stop: with nothing played there is no clip end to stop at.
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots.Add(clip);
        }
    }
}
