// Stand-in for UnityEngine.Animator: records the state it was told to play and the bool parameters
// it was given, in order; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string state;
        internal readonly List<KeyValuePair<string, bool>> bools = new List<KeyValuePair<string, bool>>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools.Add(new KeyValuePair<string, bool>(name, value));
        }
    }
}
