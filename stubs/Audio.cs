// Engine stand-in: audio sources, clips, the listener and mixers (plain: keeps state, plays no sound)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // isPlaying holds from Play until Stop, Pause or the clip's end (at its pitch; never for a loop). No clip, no playing.
    public class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => playing && clip != null && (loop || Time.time < startedAt + clip.length / Math.Abs(pitch));
        public void Play() { playing = clip != null; startedAt = Time.time; }
        public void Stop() => playing = false;
        public void Pause() => playing = false;
        void OnEnable() { if (playOnAwake) Play(); }
        void OnDisable() => playing = false;
    }

    public class AudioClip : Object
    {
        AudioClip() { }
        public float length { get; private set; } = 1f;
        internal static AudioClip Placeholder(string name, float length = 1f) => new AudioClip { name = name, length = length };
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        [NonSerialized] Dictionary<string, float> floats;
        Dictionary<string, float> F => floats ??= new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { F[name] = value; return true; }
        public bool GetFloat(string name, out float value) => F.TryGetValue(name, out value);
    }
}
