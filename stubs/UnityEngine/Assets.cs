// Stand-in for the Unity engine (not Unity itself): sound, animation state, renderers, curves and
// textures. Nothing is drawn or heard: a clip is only a length, and a source plays for that long.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(float length) { this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        internal bool playOnAwake = true;
        public float pitch = 1;
        float loudness = 1;
        double endsAt = double.MinValue;

        public float volume
        {
            get => loudness;
            set => loudness = Math.Clamp(value, 0, 1);
        }

        public bool isPlaying => Host.unscaledTime < endsAt;

        public void Play()
        {
            if (clip != null) endsAt = Host.unscaledTime + clip.length;
        }

        void OnEnable()
        {
            if (playOnAwake) Play();
        }

        void OnDisable() => endsAt = double.MinValue;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Canvas : Behaviour { }

    public class Texture : Object { }

    public struct Keyframe
    {
        internal readonly float time, value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Straight lines between the keys, held flat before the first and after the last.
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            return keys[keys.Length - 1].value;
        }
    }
}
