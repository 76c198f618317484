// Stand-in for the Unity engine: objects, components, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class HideInInspector : Attribute { }

    /// <summary>
    /// Defines no == operator, so a destroyed object still compares unequal to null, unlike Unity,
    /// where a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>Carried out at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Engine.destroyQueue.Add((obj, Engine.clock + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here, and passing a component fails this cast.
            // Unity's Instantiate instead clones the component's game object and returns the
            // matching component.
            GameObject copy = GameObject.Copy((GameObject)(Object)original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        /// <summary>Joins the loaded scene; a RectTransform among the types replaces the Transform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) Attach((Component)Activator.CreateInstance(t));
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Calls no OnEnable or OnDisable, unlike Unity, which sends them when an object's active
        /// state changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value && activeInHierarchy)
                foreach (MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>()) b.StopAll();
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>This object's components and those of its active descendants.</summary>
        public T[] GetComponentsInChildren<T>() =>
            GetComponents<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// Calls every method of that name on the MonoBehaviours, passing the value when it takes one
        /// parameter; a method that returns IEnumerator is started as a coroutine.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                foreach (MethodInfo m in Engine.Methods(b.GetType(), methodName))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length > 1) continue;
                    received = true;
                    object[] args = ps.Length == 0 ? new object[0] : new[] { Engine.ConvertTo(value, ps[0].ParameterType) };
                    object result;
                    try { result = m.Invoke(b, args); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                    if (result is IEnumerator routine) b.StartCoroutine(routine);
                }
            }
            // Reports a missing receiver through Debug.Log, where Unity logs it as an error.
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Compares the whole name only, while Unity's Find also accepts a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that is not defined gives an empty array here, and FindWithTag gives null, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject go = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = original.tag;
            go.active = original.active;
            go.transform.parent = parent;
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform))) go.Attach(c.Copy());
            foreach (Transform child in original.transform.children) Copy(child.gameObject, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        /// <summary>
        /// Copies fields shallowly, so a copied component's references into the original hierarchy
        /// still point at the original objects. Unity's Instantiate points them at the clones.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal double wakeAt;
        internal int yieldedInFrame;
        internal bool stopped;
        internal Coroutine(IEnumerator routine) { this.routine = routine; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        List<Coroutine> coroutines = new List<Coroutine>(), invokes = new List<Coroutine>();

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Run(coroutines, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Methods(GetType(), methodName).First(m => m.GetParameters().Length == 0).Invoke(this, null));

        /// <summary>Stops the coroutine started with this same enumerator object and no other.</summary>
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.routine == routine)) c.stopped = true;
            coroutines.RemoveAll(c => c.stopped);
        }

        public void StopAllCoroutines()
        {
            coroutines.ForEach(c => c.stopped = true);
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) => Run(invokes, Repeat(methodName, time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Run(invokes, Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                if (repeatRate < 0) yield break;
                yield return new WaitForSeconds(repeatRate);
            }
        }

        Coroutine Run(List<Coroutine> list, IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            list.Add(c);
            Step(list, c);
            return c;
        }

        void Step(List<Coroutine> list, Coroutine c)
        {
            if (c.routine.MoveNext() && !c.stopped)
            {
                c.yieldedInFrame = Engine.frame;
                c.wakeAt = Engine.clock + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            }
            else list.Remove(c);
        }

        /// <summary>Resumes the coroutines and invokes whose wait is over.</summary>
        internal void Resume()
        {
            foreach (List<Coroutine> list in new[] { coroutines, invokes })
                foreach (Coroutine c in list.ToList())
                    if (!c.stopped && c.yieldedInFrame < Engine.frame && Engine.clock + 1e-6 >= c.wakeAt)
                        Engine.Guard(() => Step(list, c));
        }

        internal void StopAll()
        {
            StopAllCoroutines();
            invokes.ForEach(c => c.stopped = true);
            invokes.Clear();
        }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            copy.coroutines = new List<Coroutine>();
            copy.invokes = new List<Coroutine>();
            return copy;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        internal Transform() { }

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // Has no scale: a child's world position is the parent's position plus the
            // parent-rotated local position, while Unity also applies the parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>A direct child of that name, active or not.</summary>
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class RectTransform : Transform
    {
        internal RectTransform() { }
    }
}
