// Stand-in for Unity's sound and animation components: a clip sounds until its length has passed in
// real time unless it loops, and an animation clip plays for its length at its state's speed in scaled
// time. AudioSource.sounding and Animator.state are this stand-in's own, so a run can be watched.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class AudioClip : Object {
        public string name;
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour {
        class Voice {
            public AudioClip Clip;
            public bool Main;
            public float End;
        }
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        List<Voice> _Voices = new List<Voice>();
        bool _Paused;
        float _PausedAt;

        public bool isPlaying {
            get { return sounding.Count > 0; }
        }

        // The clips sounding now: the one Play started and every PlayOneShot not yet ended.
        public List<AudioClip> sounding {
            get {
                if (_Paused) {
                    return new List<AudioClip>();
                }
                _Voices.RemoveAll(v => !(v.Main && loop) && v.End <= Time.realtimeSinceStartup);
                return _Voices.Select(v => v.Clip).ToList();
            }
        }

        public void Play() {
            _Voices.RemoveAll(v => v.Main);
            _Voices.Add(new Voice { Clip = clip, Main = true, End = Time.realtimeSinceStartup + clip.length });
            _Paused = false;
        }

        public void PlayOneShot(AudioClip shot) {
            _Voices.Add(new Voice { Clip = shot, End = Time.realtimeSinceStartup + shot.length });
        }

        public void Stop() {
            _Voices.Clear();
            _Paused = false;
        }

        public void Pause() {
            if (!_Paused) {
                _Paused = true;
                _PausedAt = Time.realtimeSinceStartup;
            }
        }

        public void UnPause() {
            if (_Paused) {
                _Paused = false;
                _Voices.ForEach(v => v.End += Time.realtimeSinceStartup - _PausedAt);
            }
        }
    }

    public class AnimationClip : Object {
        public string name;
        /// <summary>
        /// Every clip lasts 2 seconds in this stub, whatever animation it stands for.
        /// </summary>
        public float length = 2f;
    }

    public class AnimationState {
        public string name;
        public float speed = 1f;
        public float time;
        public float length;
        public bool enabled;
    }

    public class Animation : Behaviour, IEnumerable {
        List<AnimationState> _States = new List<AnimationState>();
        string _Queued;

        public AnimationState this[string name] {
            get { return _States.Find(s => s.name == name); }
        }

        public bool isPlaying {
            get { return _States.Any(s => s.enabled); }
        }

        public IEnumerator GetEnumerator() {
            return _States.GetEnumerator();
        }

        public void AddClip(AnimationClip clip, string newName) {
            _States.Add(new AnimationState { name = newName, length = clip.length });
        }

        // Stops the other clips; a clip already playing goes on from where it is.
        public bool Play(string animation) {
            AnimationState state = this[animation];
            if (state == null) {
                return false;
            }
            foreach (AnimationState other in _States.Where(s => s != state)) {
                other.enabled = false;
                other.time = 0f;
            }
            state.enabled = true;
            return true;
        }

        /// <summary>
        /// fadeLength is ignored and the switch happens at once, while Unity blends the clips over
        /// fadeLength.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f) {
            Play(animation);
        }

        /// <summary>
        /// Only one queued name is kept, and a later call replaces it, while Unity queues each
        /// call.
        /// </summary>
        public void PlayQueued(string animation) {
            _Queued = animation;
        }

        public bool IsPlaying(string animation) {
            return this[animation] != null && this[animation].enabled;
        }

        public void Rewind(string animation) {
            this[animation].time = 0f;
        }

        public void Stop() {
            foreach (AnimationState state in _States) {
                state.enabled = false;
                state.time = 0f;
            }
        }

        /// <summary>
        /// Every state stops at its length, so clips never loop here, unlike a Unity clip whose
        /// wrap mode loops.
        /// </summary>
        void Update() {
            foreach (AnimationState state in _States.Where(s => s.enabled)) {
                state.time += Time.deltaTime * state.speed;
                if (state.time >= state.length) {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
            if (!isPlaying && _Queued != null) {
                Play(_Queued);
                _Queued = null;
            }
        }
    }

    public class Animator : Behaviour {
        Dictionary<string, bool> _Bools = new Dictionary<string, bool>();
        public string state;

        /// <summary>
        /// Only records the value, and no state follows from it, unlike a Unity Animator whose
        /// controller may change state on parameters.
        /// </summary>
        public void SetBool(string name, bool value) {
            _Bools[name] = value;
        }

        public bool GetBool(string name) {
            return _Bools.ContainsKey(name) && _Bools[name];
        }

        public void Rebind() {
            _Bools.Clear();
            state = null;
        }

        public void CrossFade(string stateName, float transitionDuration) {
            state = stateName;
        }

        // The current state and the bools that are on, as a player would see the model move.
        public override string ToString() {
            return string.Join(" ", new[] { state }.Concat(_Bools.Where(b => b.Value).Select(b => b.Key)).Where(s => s != null));
        }
    }
}
