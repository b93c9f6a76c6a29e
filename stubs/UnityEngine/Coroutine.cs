// Stand-in for the Unity engine: a running coroutine, stepped once a frame by its MonoBehaviour.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private IEnumerator routine;
        internal bool done;
        // The frame it last ran in (yield null resumes on the next) and the time a WaitForSeconds ends.
        internal int frame;
        internal float resumeTime;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal void Step()
        {
            frame = Engine.frameCount;
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
            if (!more)
            {
                done = true;
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeTime = wait != null ? Time.time + wait.seconds : 0;
        }
    }
}
