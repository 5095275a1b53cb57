// Stand-in for UnityEngine.Animator: records the state it was told to play and the bool parameters
// it was given, in order; nothing moves. A state's animation events (the clip's data, set by the
// scene builder) are sent to the behaviours of the Animator's object at their time after Play, as
// the clip would; playing another state drops the pending ones.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string state;
        internal readonly List<KeyValuePair<string, bool>> bools = new List<KeyValuePair<string, bool>>();
        /// <summary>The scene's animation events (not a Unity API): state name -> (time, function).</summary>
        public readonly Dictionary<string, List<KeyValuePair<float, string>>> events = new Dictionary<string, List<KeyValuePair<float, string>>>();
        readonly List<Engine.Invocation> pending = new List<Engine.Invocation>();

        public void Play(string stateName)
        {
            state = stateName;
            foreach (var i in pending) i.cancelled = true;
            pending.Clear();
            if (!events.TryGetValue(stateName, out var list)) return;
            foreach (var e in list)
                foreach (var mb in go.components.OfType<MonoBehaviour>().Where(mb => Messages.Find(mb.GetType(), e.Value) != null))
                    pending.Add(new Engine.Invocation { owner = mb, method = e.Value, due = Engine.time + e.Key });
            Engine.invokes.AddRange(pending);
        }

        public void SetBool(string name, bool value)
        {
            bools.Add(new KeyValuePair<string, bool>(name, value));
        }
    }
}
