// Stand-in for the Unity engine, not Unity's code: objects, components and behaviours, written
// from how the game's scripts use them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        static int ultimoId;
        internal int id = ++ultimoId;
        internal bool destroyed;
        public string name;

        // A destroyed object tests false and equals null, as in Unity.
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return a ? ReferenceEquals(a, b) : !b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Only a GameObject can be queued here, while Unity's Destroy also takes a component or an
        /// asset.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Host.Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        /// <summary>
        /// Copies a prefab or object, its components and children, into the active scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The original must be a GameObject, or this cast throws; Unity also clones a lone
            // component or another asset.
            GameObject copia = Copiar((GameObject)original);
            copia.name = original.name + "(Clone)";
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return copia;
        }

        static GameObject Copiar(GameObject original)
        {
            GameObject copia = new GameObject(original.name) { tag = original.tag, layer = original.layer, ativo = original.ativo };
            copia.transform.position = original.transform.position;
            // Skipping the Transform leaves the copy's localScale, and its children's rotation and
            // scale, at their defaults, where Unity copies them.
            foreach (Component c in original.components.Skip(1))
            {
                Component novo = (Component)c.MemberwiseClone();
                novo.id = ++ultimoId;
                novo.gameObject = copia;
                copia.Adicionar(novo);
            }
            foreach (Transform filho in original.transform.filhos)
            {
                Copiar(filho.gameObject).transform.SetParent(copia.transform);
            }
            return copia;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool ativo = true, kept;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "GameObject") : this(name, true)
        {
        }

        internal GameObject(string name, bool naCena)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            if (naCena)
            {
                Host.objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return ativo; }
        }

        public bool activeInHierarchy
        {
            get { return ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: unlike Unity, no OnEnable or OnDisable reaches the scripts.
            ativo = value;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault(c => c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            Adicionar(c);
            return c;
        }

        /// <summary>
        /// Awake runs at once, even on an inactive object, which Unity holds back until the object
        /// is first active.
        /// </summary>
        internal void Adicionar(Component c)
        {
            components.Add(c);
            (c as MonoBehaviour)?.Mensagem("Awake");
        }

        public static GameObject Find(string name)
        {
            // Unity also accepts a path with slashes here; this matches only the whole name.
            return Host.Ativos().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Ativos().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Ativos().Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> filhos = new List<Transform>();
        Vector3 posicao;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        /// <summary>
        /// World position; children move with it.
        /// </summary>
        public Vector3 position
        {
            get { return posicao; }
            set
            {
                Vector3 delta = value - posicao;
                posicao = value;
                foreach (Transform filho in filhos)
                {
                    filho.position += delta;
                }
            }
        }

        public int childCount
        {
            get { return filhos.Count; }
        }

        public Transform GetChild(int index)
        {
            return filhos[index];
        }

        public void SetParent(Transform p)
        {
            parent?.filhos.Remove(this);
            parent = p;
            p?.filhos.Add(this);
        }

        public void DetachChildren()
        {
            foreach (Transform filho in filhos.ToArray())
            {
                filho.SetParent(null);
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        /// <summary>
        /// Calls the named method, private ones too, as Unity's messages do; nothing when the script
        /// has none.
        /// </summary>
        internal void Mensagem(string metodo, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
