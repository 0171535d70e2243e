// Engine stand-in: Animator, legacy Animation and state machine behaviours (plain: keeps parameters and the state played, animates nothing)
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorRecorderMode { Offline, Playback, Record }

    // Keeps parameters by name and the state last played; no transitions happen. Every state lasts one second.
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, object> parameters;
        [NonSerialized] string state;
        [NonSerialized] float playedAt, playedFrom;
        Dictionary<string, object> P => parameters ??= new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public AnimatorRecorderMode recorderMode { get; private set; }
        public void SetBool(string name, bool value) => P[name] = value;
        public void SetFloat(string name, float value) => P[name] = value;
        public void SetInteger(string name, int value) => P[name] = value;
        /// <summary>
        /// Triggers stay set until ResetTrigger because this stub runs no transitions, while in
        /// Unity a transition that uses a trigger consumes it.
        /// </summary>
        public void SetTrigger(string name) => P[name] = true;
        public void ResetTrigger(string name) => P[name] = false;
        public bool GetBool(string name) => P.TryGetValue(name, out var v) && v is bool b && b;
        public float GetFloat(string name) => P.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public int GetInteger(string name) => P.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            state = stateName; playedAt = Time.time;
            playedFrom = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
        /// <summary>
        /// The layer index is ignored and the length is always one second, while Unity reports the
        /// given layer's state with its clip's length.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(state, playedFrom + (Time.time - playedAt) * speed);
        public void StartPlayback() => recorderMode = AnimatorRecorderMode.Playback;
        public void StopPlayback() => recorderMode = AnimatorRecorderMode.Offline;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
        public float normalizedTime { get; }
        public float length => 1f;
        public bool IsName(string name) => state != null && (name == state || name == "Base Layer." + state);
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    // Legacy animation: each named state plays for its length (one second unless set) at its speed.
    public class Animation : Behaviour
    {
        [NonSerialized] Dictionary<string, AnimationState> states;
        public AnimationState this[string name]
        {
            get
            {
                states ??= new Dictionary<string, AnimationState>();
                // An unknown name gets a new state here, while Unity's indexer returns null for a
                // clip the component lacks.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }
        public bool isPlaying => states != null && states.Values.Any(s => s.enabled);
        public bool IsPlaying(string name) => this[name].enabled;
        // Stops (and rewinds) the other states; a state already playing goes on without rewinding.
        public bool Play(string animation)
        {
            var played = this[animation];
            foreach (var s in states.Values)
                if (s != played && s.enabled) { s.enabled = false; s.time = 0f; }
            played.enabled = true;
            // Always true here, while Unity returns false when there is no clip to play.
            return true;
        }
    }

    public class AnimationState
    {
        float t, at, sp = 1f;
        bool on;
        float Now() => on ? t + (Time.time - at) * sp : t;
        // At either end of the clip the state stops and rewinds, as WrapMode.Once does.
        void Advance() { if (on && (sp > 0f ? Now() >= length : sp < 0f && Now() <= 0f)) { on = false; t = 0f; } }
        void Rebase(float time) { t = time; at = Time.time; }
        public float length { get; set; } = 1f;
        public bool enabled { get { Advance(); return on; } set { Advance(); Rebase(Now()); on = value; } }
        public float time { get { Advance(); return Now(); } set { Advance(); Rebase(value); } }
        public float normalizedTime { get => time / length; set => time = value * length; }
        public float speed { get => sp; set { Advance(); Rebase(Now()); sp = value; } }
    }
}
