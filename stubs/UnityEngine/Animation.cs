// Stand-in for Unity's legacy Animation, AnimationState, AnimationClip and AnimationCurve. Nothing is
// animated: a state plays over time (Time.time times its speed) for its clip's length. A state asked
// for by a name the animation does not hold is made on demand with a blank clip of that name that
// lasts one second (no art is shipped). AnimationCurve.Evaluate computes Unity's Hermite curve.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        float elapsed, speedValue = 1f, since;
        bool playing;
        internal AnimationState(AnimationClip clip) { this.clip = clip; }
        public AnimationClip clip { get; }
        public float length => clip.length;
        public float speed { get { CatchUp(); return speedValue; } set { CatchUp(); speedValue = value; } }

        void CatchUp()
        {
            if (playing) elapsed += (Time.time - since) * speedValue;
            since = Time.time;
            if (elapsed >= length && (clip.wrapMode == WrapMode.Default || clip.wrapMode == WrapMode.Once)) playing = false;
        }
        internal bool isPlaying { get { CatchUp(); return playing; } }
        internal void Play() { CatchUp(); elapsed = 0f; playing = true; }
        internal void Stop() { CatchUp(); playing = false; }
    }

    public class Animation : Behaviour
    {
        // Held outside the component so that an instantiated copy starts with states of its own.
        static readonly ConditionalWeakTable<Animation, Dictionary<string, AnimationState>> table =
            new ConditionalWeakTable<Animation, Dictionary<string, AnimationState>>();
        Dictionary<string, AnimationState> states => table.GetValue(this, _ => new Dictionary<string, AnimationState>());
        /// <summary>The default clip, played by Play().</summary>
        public AnimationClip clip { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out AnimationState s))
                    states[name] = s = new AnimationState(clip != null && clip.name == name ? clip : new AnimationClip { name = name });
                return s;
            }
        }
        public bool isPlaying => states.Values.Any(s => s.isPlaying);
        public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.isPlaying;

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            AnimationState played = this[animation];
            foreach (AnimationState s in states.Values) s.Stop();
            played.Play();
            return true;
        }
        /// <summary>The fade is not blended: the clip plays at once.</summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
        public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            Keyframe first = keys[0], last = keys[keys.Length - 1];
            float span = last.time - first.time;
            WrapMode mode = time < first.time ? preWrapMode : postWrapMode;
            if (span > 0f && mode == WrapMode.Loop) time = first.time + Mathf.Repeat(time - first.time, span);
            if (span > 0f && mode == WrapMode.PingPong) time = first.time + Mathf.PingPong(time - first.time, span);
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
        }
    }
}
