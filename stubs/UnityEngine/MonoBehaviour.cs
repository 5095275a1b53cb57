// Stand-in for UnityEngine.MonoBehaviour: the messages (Awake, OnEnable, Start, Update, OnDisable,
// OnDestroy) are sent by Engine; coroutines and invokes run in game time.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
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

        public void Invoke(string methodName, float time) => AddInvoke(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F");
            AddInvoke(methodName, time, repeatRate);
        }

        void AddInvoke(string methodName, float time, float rate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.time + time, rate = rate });

        public void CancelInvoke() => CancelWhere(null);
        public void CancelInvoke(string methodName) => CancelWhere(methodName);

        void CancelWhere(string methodName)
        {
            foreach (var i in Engine.invokes)
                if (i.owner == (object)this && (methodName == null || i.method == methodName)) i.cancelled = true;
        }

        public bool IsInvoking(string methodName) =>
            Engine.invokes.Any(i => i.owner == (object)this && !i.cancelled && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
