// Stand-in for the engine's physics and particle collisions: box colliders (centre and size on
// their object's position, turned with it but kept axis-aligned), rays, triggers, falling rigid
// bodies that stop on solid boxes, and particle systems whose particles fly straight ahead.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        public bool enabled = true;

        internal Vector3 Min => transform.position + transform.rotation * center - size * 0.5f;
        internal Vector3 Max => Min + size;
        internal bool Icinde(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            for (int i = 0; i < 3; i++) if (p[i] <= min[i] || p[i] >= max[i]) return false;
            return true;
        }
        internal bool Degiyor(Collider o)
        {
            Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
            for (int i = 0; i < 3; i++) if (a[i] >= d[i] || c[i] >= b[i]) return false;
            return true;
        }
        public Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 min = Min, max = Max;
            return new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        /// <summary>
        /// Always the collider's transform here, and it throws when nothing was hit; Unity gives
        /// the attached Rigidbody's transform if there is one, and null on no hit.
        /// </summary>
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class LayerMask
    {
        static readonly string[] katmanlar = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "Player" };
        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(a => Array.IndexOf(katmanlar, a)).Where(i => i >= 0).Aggregate(0, (m, i) => m | 1 << i);
    }

    public static class Physics
    {
        // Every layer but Ignore Raycast.
        const int VarsayilanKatmanlar = ~(1 << 2);
        internal static readonly HashSet<(Collider, Collider)> temaslar = new HashSet<(Collider, Collider)>();

        static List<Collider> Etkin() => Motor.Etkin<Collider>().Where(c => c.enabled).ToList();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask = VarsayilanKatmanlar)
        {
            hitInfo = Isinlar(origin, direction, maxDistance, layerMask).FirstOrDefault();
            return hitInfo.collider != null;
        }

        // All boxes on the ray within the distance, nearest first; not those it starts inside.
        internal static IEnumerable<RaycastHit> Isinlar(Vector3 o, Vector3 yon, float menzil, int maske)
        {
            Vector3 d = yon.normalized;
            var vurulan = new List<RaycastHit>();
            foreach (var c in Etkin())
            {
                if ((maske & 1 << c.gameObject.layer) == 0 || c.Icinde(o)) continue;
                Vector3 min = c.Min, max = c.Max;
                float giris = 0, cikis = menzil;
                int eksen = -1;
                for (int i = 0; i < 3 && giris <= cikis; i++)
                {
                    if (MathF.Abs(d[i]) < 1e-7f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) giris = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > giris) { giris = t1; eksen = i; }
                    cikis = MathF.Min(cikis, t2);
                }
                if (giris > cikis || eksen < 0) continue;
                var n = new float[3];
                n[eksen] = -MathF.Sign(d[eksen]);
                vurulan.Add(new RaycastHit { point = o + d * giris, distance = giris, normal = new Vector3(n[0], n[1], n[2]), collider = c });
            }
            return vurulan.OrderBy(h => h.distance);
        }

        // One physics step: bodies move, triggers start and stop overlapping, particles hit.
        internal static void Adim()
        {
            var hepsi = Etkin();
            foreach (var rb in Motor.Etkin<Rigidbody>()) rb.Adim(hepsi);
            var simdi = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < hepsi.Count; i++)
                for (int j = i + 1; j < hepsi.Count; j++)
                {
                    Collider a = hepsi[i], b = hepsi[j];
                    // A trigger pair counts here with no Rigidbody on either side, which Unity
                    // needs before it sends trigger messages; this step also sends no
                    // OnTriggerStay, unlike Unity.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Degiyor(b))
                        simdi.Add(a.no < b.no ? (a, b) : (b, a));
                }
            foreach (var (a, b) in simdi.Where(p => !temaslar.Contains(p)))
            {
                Motor.Gonder(a.gameObject, "OnTriggerEnter", b);
                Motor.Gonder(b.gameObject, "OnTriggerEnter", a);
            }
            foreach (var (a, b) in temaslar.Where(p => !simdi.Contains(p) && hepsi.Contains(p.Item1) && hepsi.Contains(p.Item2)))
            {
                Motor.Gonder(a.gameObject, "OnTriggerExit", b);
                Motor.Gonder(b.gameObject, "OnTriggerExit", a);
            }
            temaslar.Clear();
            temaslar.UnionWith(simdi);
            foreach (var ps in Motor.Etkin<ParticleSystem>()) ps.Adim();
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        Vector3 velocity;
        Vector3 kuvvet;
        List<Collider> degen = new List<Collider>();

        // A force over one physics step.
        public void AddForce(Vector3 force) => kuvvet += force;

        internal void Adim(List<Collider> hepsi)
        {
            float dt = Time.deltaTime;
            if (dt == 0) return;
            velocity += (kuvvet / mass + new Vector3(0, -9.81f, 0)) * dt;
            kuvvet = Vector3.zero;
            var benim = GetComponent<Collider>();
            Vector3 once = transform.position;
            // What it already overlaps before the move does not stop it.
            var ici = benim == null ? null : hepsi.Where(c => c.Degiyor(benim)).ToList();
            transform.position += velocity * dt;
            if (benim == null) return;
            var carpan = hepsi.Where(c => !c.isTrigger && c.gameObject != gameObject && !ici.Contains(c) && c.Degiyor(benim)).ToList();
            if (carpan.Count == 0) return;
            // Any new solid overlap undoes the whole move and drops all velocity, so the body
            // halts in place instead of having the contact resolved as in Unity.
            transform.position = once;
            velocity = Vector3.zero;
            // degen is never emptied, so a body and a given collider exchange OnCollisionEnter
            // only the first time they meet, with no Stay or Exit; Unity sends Enter again on each
            // new contact.
            foreach (var c in carpan.Where(c => !degen.Contains(c)))
            {
                degen.Add(c);
                Motor.Gonder(gameObject, "OnCollisionEnter", new Collision { collider = c });
                Motor.Gonder(c.gameObject, "OnCollisionEnter", new Collision { collider = benim });
            }
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        // The collision module: whether it sends messages, and how far the particles reach.
        public bool carpismaMesaji;
        public float menzil = 10f;
        internal List<ParticleCollisionEvent> olaylar = new List<ParticleCollisionEvent>();

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        internal void Adim()
        {
            olaylar.Clear();
            if (!isPlaying || !carpismaMesaji) return;
            var vurulan = Physics.Isinlar(transform.position, transform.forward, menzil, ~0).Where(h => h.collider.gameObject != gameObject).ToList();
            olaylar.AddRange(vurulan.Select(h => new ParticleCollisionEvent { colliderComponent = h.collider }));
            // Only the particle system's object gets OnParticleCollision; Unity also sends it to
            // the object that was hit, with the particle system's object as argument.
            foreach (var g in vurulan.Select(h => h.collider.gameObject).Distinct()) Motor.Gonder(gameObject, "OnParticleCollision", g);
        }
    }

    public struct ParticleCollisionEvent
    {
        public Component colliderComponent;
    }

    public static class ParticlePhysicsExtensions
    {
        public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            collisionEvents.AddRange(ps.olaylar.Where(e => e.colliderComponent.gameObject == go));
            return collisionEvents.Count;
        }
    }
}
