// Stand-in for Unity's coroutine types: YieldInstruction, WaitForSeconds (game time), WaitForEndOfFrame,
// WaitForFixedUpdate (the next frame), CustomYieldInstruction (polled once a frame) and Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Run as a nested routine: it waits a frame at a time while keepWaiting holds.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine waitFor;

        internal Coroutine() { }

        internal bool Ready => Engine.frame >= resumeFrame && Engine.time >= resumeTime - 1e-6 && (waitFor == null || waitFor.done);

        // Runs the routine up to its next yield and notes what it waits for.
        internal void Step()
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { done = true; Engine.Report(ex); return; }
                if (!more) { stack.Pop(); continue; }
                var y = e.Current;
                resumeFrame = Engine.frame + 1;
                resumeTime = 0;
                waitFor = null;
                switch (y)
                {
                    case WaitForSeconds w: resumeTime = Engine.time + w.seconds; break;
                    case WaitForEndOfFrame _: endOfFrame = true; break;
                    case Coroutine c: waitFor = c; break;
                    case IEnumerator nested: stack.Push(nested); continue;
                }
                return;
            }
        }
    }
}
