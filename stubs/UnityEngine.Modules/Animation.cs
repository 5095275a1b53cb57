// Stand-in for UnityEngine.Animation (legacy animation component): records which clip it was told
// to play; nothing moves.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        internal string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public void Stop(string name)
        {
            if (playing == name)
                playing = null;
        }
    }
}
