// Stand-in for the Unity engine, not Unity's code: the host's part, which Unity's player does for
// the scripts. It steps frames, presses keys, clicks objects, loads scenes from the build list and
// destroys what was asked. Nothing here is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<GameObject, float> aDestruir = new Dictionary<GameObject, float>();
        static string[] cenas;
        internal static int? cenaPedida;
        internal static Scene cenaAtiva;

        /// <summary>
        /// Makes a scene's objects once it has loaded, in place of the scene files.
        /// </summary>
        public static Action<Scene> sceneBuilder;

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quitAsked;

        /// <summary>
        /// The scene build list, read from scenes.txt beside the build.
        /// </summary>
        internal static string[] buildList
        {
            get { return cenas ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "scenes.txt")).Where(l => l != "").ToArray(); }
        }

        /// <summary>
        /// Ends every object and starts again at time 0 with no scene, no keys held and no quit asked.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                Acabar(o);
            }
            aDestruir.Clear();
            Input.Limpar();
            Physics2D.Limpar();
            Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
            cenaPedida = null;
            cenaAtiva = default;
            quitAsked = false;
        }

        /// <summary>
        /// One frame: Start of new behaviours, contacts, Update of each enabled behaviour on an active
        /// object, then the end of the frame: the scene asked for loads and due destroys act.
        /// </summary>
        public static void Step(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour s in scripts.Where(s => !s.iniciado && Roda(s)))
            {
                s.iniciado = true;
                s.Mensagem("Start");
            }
            Physics2D.Contatos();
            foreach (MonoBehaviour s in scripts.Where(s => s.iniciado))
            {
                if (Roda(s))
                {
                    s.Mensagem("Update");
                }
            }
            Input.FimDoQuadro();
            if (cenaPedida != null)
            {
                Carregar(cenaPedida.Value);
            }
            foreach (GameObject o in aDestruir.Where(d => d.Value <= Time.time).Select(d => d.Key).ToArray())
            {
                Acabar(o);
            }
        }

        public static void Steps(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        public static void Press(KeyCode key)
        {
            Input.Apertar(key);
        }

        public static void Release(KeyCode key)
        {
            Input.Soltar(key);
        }

        /// <summary>
        /// Presses the key for one frame and releases it in the next.
        /// </summary>
        public static void Tap(KeyCode key)
        {
            Press(key);
            Step();
            Release(key);
            Step();
        }

        /// <summary>
        /// A mouse click on the object: OnMouseDown runs only where it has an enabled collider.
        /// </summary>
        public static void Click(GameObject alvo)
        {
            Collider2D c = alvo.GetComponent<Collider2D>();
            if (c != null && c.enabled && alvo.activeInHierarchy)
            {
                Enviar(alvo, "OnMouseDown");
            }
        }

        internal static void Enviar(GameObject alvo, string metodo, params object[] args)
        {
            foreach (MonoBehaviour s in alvo.components.OfType<MonoBehaviour>().ToArray())
            {
                s.Mensagem(metodo, args);
            }
        }

        static bool Roda(MonoBehaviour s)
        {
            return s && s.enabled && s.gameObject.activeInHierarchy;
        }

        internal static IEnumerable<GameObject> Ativos()
        {
            return objects.Where(o => o.activeInHierarchy);
        }

        internal static void Destroy(GameObject o, float t)
        {
            float quando = Time.time + t;
            if (o && (!aDestruir.TryGetValue(o, out float antes) || quando < antes))
            {
                aDestruir[o] = quando;
            }
        }

        static void Acabar(GameObject o)
        {
            foreach (Transform filho in o.transform.filhos.ToArray())
            {
                Acabar(filho.gameObject);
            }
            o.transform.SetParent(null);
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            objects.Remove(o);
            aDestruir.Remove(o);
        }

        static void Carregar(int indice)
        {
            cenaPedida = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
            {
                Acabar(o);
            }
            cenaAtiva = new Scene(buildList[indice], indice);
            Time.timeSinceLevelLoad = 0;
            sceneBuilder?.Invoke(cenaAtiva);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        Return, Escape, Space, M, R, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> seguras = new HashSet<KeyCode>(), descidas = new HashSet<KeyCode>(), subidas = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return seguras.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return descidas.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return subidas.Contains(key);
        }

        public static bool GetKey(string name)
        {
            return GetKey(Codigo(name));
        }

        public static bool GetKeyDown(string name)
        {
            return GetKeyDown(Codigo(name));
        }

        public static bool GetKeyUp(string name)
        {
            return GetKeyUp(Codigo(name));
        }

        // "space" is KeyCode.Space; an arrow's name is its direction: "right" is RightArrow.
        static KeyCode Codigo(string name)
        {
            return Enum.TryParse(name, true, out KeyCode key) ? key : Enum.Parse<KeyCode>(name + "Arrow", true);
        }

        internal static void Apertar(KeyCode key)
        {
            if (seguras.Add(key))
            {
                descidas.Add(key);
            }
        }

        internal static void Soltar(KeyCode key)
        {
            if (seguras.Remove(key))
            {
                subidas.Add(key);
            }
        }

        internal static void FimDoQuadro()
        {
            descidas.Clear();
            subidas.Clear();
        }

        internal static void Limpar()
        {
            FimDoQuadro();
            seguras.Clear();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.quitAsked = true;
        }
    }

    /// <summary>
    /// Nothing is drawn, and the player's log is not kept.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0, bool depthTest = true)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Assets under Resources/ beside the build: a folder's files load as sprites sorted by name, a
    /// .prefab file as a prefab and a .mat file as a material, each loaded once.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> carregados = new Dictionary<string, Object>();
        static readonly string pasta = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(pasta, path);
            return !Directory.Exists(dir) ? new T[0] : Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(Ativo).OfType<T>().ToArray();
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            return Directory.GetFiles(pasta, path + ".*").Select(Ativo).FirstOrDefault(systemTypeInstance.IsInstanceOfType);
        }

        static Object Ativo(string arquivo)
        {
            if (!carregados.TryGetValue(arquivo, out Object o))
            {
                string nome = Path.GetFileNameWithoutExtension(arquivo);
                string tipo = Path.GetExtension(arquivo);
                o = tipo == ".prefab" ? new GameObject(nome, false) : tipo == ".mat" ? new Material { name = nome } : new Sprite { name = nome };
                carregados[arquivo] = o;
            }
            return o;
        }
    }
}
