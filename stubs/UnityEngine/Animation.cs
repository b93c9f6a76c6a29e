// Stand-in for the Unity engine: named animation clips played against game time (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        private List<AnimationState> states = new List<AnimationState>();

        // The state of the named clip, or null.
        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState state in states)
                {
                    if (state.name == name)
                        return state;
                }
                return null;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in states)
                {
                    if (state.enabled)
                        return true;
                }
                return false;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state = new AnimationState();
            state.name = newName;
            state.length = clip.length;
            state.wrapMode = clip.wrapMode;
            states.Add(state);
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state != null && state.enabled;
        }

        // Stops the other clips; a clip already playing goes on from where it is.
        public bool Play(string animation)
        {
            AnimationState played = this[animation];
            if (played == null)
                return false;
            foreach (AnimationState state in states)
            {
                if (state != played)
                    state.Stop();
            }
            played.enabled = true;
            return true;
        }

        // Switches at once, without Unity's blend.
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void Stop()
        {
            foreach (AnimationState state in states)
                state.Stop();
        }

        // Called by the frame loop: a clip that plays once stops and rewinds at its end.
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states)
            {
                if (!state.enabled)
                    continue;
                state.time += deltaTime * state.speed;
                if (state.wrapMode == WrapMode.Once && state.time >= state.length)
                    state.Stop();
            }
        }

        internal override void CopyFrom(Component original, Dictionary<Object, Object> map)
        {
            base.CopyFrom(original, map);
            foreach (AnimationState state in ((Animation)original).states)
                states.Add(state.Copy());
        }
    }
}
