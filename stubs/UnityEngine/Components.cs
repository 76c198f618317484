// Stand-in for the Unity engine: the built-in components the scripts use. There is no sound device
// or renderer; each keeps the state that the scripts set.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        public float depth;
    }

    public class Sprite : Object { }

    public struct AnimatorStateInfo
    {
        readonly string state;
        public readonly float normalizedTime;
        internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
        public bool IsName(string name) => state == name;
    }

    /// <summary>Every clip lasts 1 s of scaled time.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        internal float time;

        public void Play(string stateName)
        {
            state = stateName;
            time = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, time);
    }

    public class Animation : Behaviour
    {
        public string clip;
        public bool Play(string animation)
        {
            clip = animation;
            return true;
        }
    }

    /// <summary>Its velocity moves its object each physics step unless it is kinematic.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled box of an active object that the ray meets within maxDistance; boxes are
        /// axis-aligned around their object's position, and a box the ray starts in is not met.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction / direction.magnitude;
            float nearest = maxDistance;
            foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<BoxCollider>()).Where(b => b.enabled))
            {
                Vector3 c = box.transform.position;
                float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, dir = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (dir[i] == 0) { if (Math.Abs(o[i]) > half[i]) exit = -1; continue; }
                    float t1 = (-half[i] - o[i]) / dir[i], t2 = (half[i] - o[i]) / dir[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter >= 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
