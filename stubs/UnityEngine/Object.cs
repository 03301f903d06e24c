// Stand-in of Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour),
// for running the game's scripts off the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        internal virtual bool Dead => destroyed;

        public override string ToString() => name;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This stub accepts only a GameObject or a Component: any other Object fails the cast to
        /// Component and throws, while Unity's Instantiate clones other Objects too.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Clone(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, (Component)pair.Value, map);
                }
            }
            Engine.Wake(clone);
            return map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            Transform t = clone is GameObject go ? go.transform : ((Component)clone).transform;
            t.localPosition = position;
            t.localRotation = rotation;
            return clone;
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                map[c] = go.Attach((Component)System.Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in source.transform.children)
            {
                Clone(child.gameObject, go.transform, map);
            }
            return go;
        }

        // Copies every field below Component, pointing references inside the clone at their copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Private fields are copied whether serialized or not, unlike Unity's Instantiate,
            // which carries over only serialized fields.
            for (System.Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object copy))
                    {
                        value = copy;
                    }
                    f.SetValue(to, value);
                }
            }
        }

        // Destroys a GameObject with its children.
        public static void Destroy(Object obj)
        {
            // A Component passed here throws on the cast, whereas Unity's Destroy removes just
            // that component.
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            Engine.Remove(go);
        }

        /// <summary>
        /// For a child object this stub marks the root to be kept; Unity applies DontDestroyOnLoad
        /// only to root objects and warns for others.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? ((Component)obj).gameObject).transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(System.Type type)
        {
            return Engine.Live().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool asset, keep;
        internal float born = Engine.time;
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal bool IsAsset => transform.root.gameObject.asset;

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Engine.Wake(this);
            }
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Attach(new T());
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method on every script of this object that has it, private ones included.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                Engine.Call(b, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        internal override bool Dead => destroyed || gameObject.destroyed;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Engine.time + time, this, methodName));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
