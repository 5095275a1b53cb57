// Stand-in for UnityEngine.MonoBehaviour: the messages (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy) are sent by Engine; coroutines and invokes run in game time.
using System;
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Coroutines are added to Engine.coroutines and stepped at once; stopping one only marks it
    /// done. Invoke queues an Engine.Invocation due at Engine.time plus the delay. ResetLifecycle
    /// sets filled, so Layout.Fill leaves an Instantiate clone's copied fields alone.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started, filled;

        internal void ResetLifecycle()
        {
            awoken = onEnabled = started = false;
            filled = true;
        }

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Messages.Find(GetType(), methodName);
            if (method == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name); return null; }
            return StartCoroutine((IEnumerator)method.Invoke(this, null), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, method = methodName, root = routine };
            c.stack.Push(routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(string methodName) => StopWhere(c => c.method == methodName);
        public void StopCoroutine(IEnumerator routine) => StopWhere(c => c.root == routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() => StopWhere(c => true);

        internal void StopWhere(Func<Coroutine, bool> match)
        {
            foreach (var c in Engine.coroutines) if (c.owner == (object)this && match(c)) c.done = true;
        }

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time });

        public static void print(object message) => Debug.Log(message);
    }
}
