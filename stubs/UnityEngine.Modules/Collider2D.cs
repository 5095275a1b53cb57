// Stand-in for UnityEngine.Collider2D and CircleCollider2D, and the physics step's trigger contacts:
// each frame, every two active and enabled circle colliders on different objects that overlap (world
// position = Transform.position, radius × the object's scale) send OnTriggerStay2D(the other collider)
// to the behaviours of each object, as Unity does while a trigger overlaps (the game's only contact).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal static void Step()
        {
            var live = Engine.components.OfType<CircleCollider2D>().Where(c => c.Alive && c.enabled && c.go.activeInHierarchy).ToArray();
            var contacts = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (live[i].go != live[j].go && live[i].Overlaps(live[j]))
                        contacts.Add((live[i], live[j]));
            foreach (var (a, b) in contacts)
            {
                SendStay(a, b);
                SendStay(b, a);
            }
        }

        // Unity sends trigger messages to disabled behaviours too.
        static void SendStay(Collider2D self, Collider2D other)
        {
            if (!self.Alive) return;
            foreach (var mb in self.go.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Messages.Find(mb.GetType(), "OnTriggerStay2D", typeof(Collider2D));
                if (m == null || !mb.Alive) continue;
                try { m.Invoke(mb, new object[] { other }); }
                catch (Exception e) { Engine.Report(e); }
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        float WorldRadius => radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y));

        internal bool Overlaps(CircleCollider2D other) =>
            Vector3.Distance(transform.position, other.transform.position) <= WorldRadius + other.WorldRadius;
    }
}
