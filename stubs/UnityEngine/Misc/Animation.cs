// Stand-in for Unity's legacy UnityEngine.Animation, AnimationClip, AnimationState, AnimationEvent and Animator (no engine here): clips are named lengths with events; playback only advances time and sends the events.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        readonly List<AnimationEvent> evts = new List<AnimationEvent>();
        public AnimationClip() {}
        public AnimationClip(float length) { this.length = length; }
        public float length { get; set; }
        public WrapMode wrapMode;
        public AnimationEvent[] events => evts.ToArray();
        public void AddEvent(AnimationEvent evt) { evts.Add(evt); }
    }

    public class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public bool enabled;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
        public float length => clip.length;
    }

    public class Animation : Behaviour
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        readonly List<string> queued = new List<string>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public AnimationCullingType cullingType;

        public AnimationState this[string name] => states.Find(s => s.name == name);
        public bool isPlaying => states.Exists(s => s.enabled);
        public bool IsPlaying(string name) { var s = this[name]; return s != null && s.enabled; }

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
        }

        public bool Play() => Play(PlayMode.StopSameLayer);
        public bool Play(PlayMode mode)
        {
            if (clip == null) return false;
            var s = states.Find(x => x.clip == clip);
            if (s == null) { AddClip(clip, clip.name); s = this[clip.name]; }
            return Play(s.name, mode);
        }
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        // As Unity documents: the others stop (queued ones too); an animation already playing is not rewound.
        public bool Play(string animation, PlayMode mode)
        {
            var s = this[animation];
            if (s == null) return false;
            // Every other state stops whatever the PlayMode, since there are no layers here; in
            // Unity StopSameLayer leaves states on other layers playing.
            foreach (var o in states) if (o != s) StopState(o);
            queued.Clear();
            s.enabled = true;
            return true;
        }

        // No blending here: a cross-fade switches at once.
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); }

        public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
        {
            var s = this[animation];
            if (s == null) return null;
            if (queue == QueueMode.PlayNow || !isPlaying) Play(animation, mode);
            else queued.Add(animation);
            // The named state itself is returned, while Unity returns a new queued copy of it.
            return s;
        }

        public void Stop() { foreach (var s in states) StopState(s); queued.Clear(); }
        static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; }

        internal override void EngineActivated() { if (playAutomatically && clip != null) Play(); }
        internal override void EngineDeactivated() { Stop(); }

        internal override void EngineUpdate(float dt)
        {
            foreach (var s in states.ToArray())
            {
                if (!s.enabled) continue;
                float from = s.time, len = s.length;
                var mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (mode == WrapMode.ClampForever && from >= len) continue;   // held on its last frame
                s.time += dt * s.speed;
                // PingPong wraps like Loop here and never plays backwards as Unity's does.
                bool loop = mode == WrapMode.Loop || mode == WrapMode.PingPong;
                if (!loop && s.time >= len)
                {
                    Fire(s, from, len, true);
                    if (mode == WrapMode.ClampForever) s.time = len; else StopState(s);
                }
                else if (loop && len > 0f && s.time >= len)
                {
                    Fire(s, from, len, false);
                    s.time -= len;
                    while (s.time >= len) { Fire(s, 0f, len, false); s.time -= len; }
                    Fire(s, 0f, s.time, false);
                }
                else Fire(s, from, s.time, false);
            }
            if (queued.Count > 0 && !isPlaying)
            {
                var rest = queued.GetRange(1, queued.Count - 1);
                Play(queued[0]);
                queued.AddRange(rest);
            }
        }

        // Sends each event whose time lies in [from, to) (or [from, to] at a clip's end) as a message on this object.
        void Fire(AnimationState s, float from, float to, bool inclusiveEnd)
        {
            foreach (var e in s.clip.events)
            {
                if (e.time < from || e.time > to || (e.time == to && !inclusiveEnd)) continue;
                // The argument is chosen by which parameter is set (string, then object, int,
                // float, then none), whereas Unity picks it from the receiving method's signature;
                // so a zero int or float goes out as no argument.
                if (!string.IsNullOrEmpty(e.stringParameter)) gameObject.SendMessage(e.functionName, e.stringParameter);
                else if (e.objectReferenceParameter != null) gameObject.SendMessage(e.functionName, e.objectReferenceParameter);
                else if (e.intParameter != 0) gameObject.SendMessage(e.functionName, e.intParameter);
                else if (e.floatParameter != 0f) gameObject.SendMessage(e.functionName, e.floatParameter);
                else gameObject.SendMessage(e.functionName);
            }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Parameters are only stored; no state machine or clip reads them here, unlike Unity's
        /// Animator.
        /// </summary>
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public float speed = 1f;

        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        // Damped: moves toward the value by deltaTime/dampTime of the way each call.
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float cur = GetFloat(name);
            values[name] = dampTime <= 0f ? value : cur + (value - cur) * Mathf.Clamp01(deltaTime / dampTime);
        }
        public float GetFloat(string name) => values.TryGetValue(name, out var v) && v is float f ? f : 0f;

    }
}
