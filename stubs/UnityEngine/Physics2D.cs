// Stand-in for the Unity engine, not Unity's code: 2D contacts and rays. Colliders are boxes around
// their object's position; nothing is pushed or falls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 tamanho
        {
            get { return new Vector2(0, 0); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 tamanho
        {
            get { return size; }
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D outro)
        {
            gameObject = outro.gameObject;
        }

        public GameObject gameObject { get; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> tocando = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Ativos()
        {
            return Host.Ativos().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).OrderBy(c => c.id).ToArray();
        }

        /// <summary>
        /// The nearest collider that the ray meets within distance, whose layer is in layerMask and
        /// whose z lies from minDepth to maxDepth; a ray that starts inside a box meets it at once.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth, float maxDepth)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D achado = default;
            float perto = float.MaxValue;
            foreach (Collider2D c in Ativos())
            {
                Vector3 p = c.transform.position;
                float entra = 0, sai = distance;
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && p.z >= minDepth && p.z <= maxDepth
                    && Faixa(origin.x, d.x, p.x, c.tamanho.x / 2, ref entra, ref sai)
                    && Faixa(origin.y, d.y, p.y, c.tamanho.y / 2, ref entra, ref sai) && entra < perto)
                {
                    perto = entra;
                    achado.collider = c;
                }
            }
            return achado;
        }

        // Narrows [entra, sai], the stretch of the ray inside the box, along one axis.
        static bool Faixa(float origem, float d, float centro, float meio, ref float entra, ref float sai)
        {
            if (d == 0)
            {
                return Math.Abs(origem - centro) <= meio;
            }
            float a = (centro - meio - origem) / d, b = (centro + meio - origem) / d;
            entra = Math.Max(entra, Math.Min(a, b));
            sai = Math.Min(sai, Math.Max(a, b));
            return entra <= sai;
        }

        /// <summary>
        /// Sends each overlapping pair OnCollisionEnter2D, or OnTriggerEnter2D, Stay2D and Exit2D
        /// where one of the two is a trigger.
        /// </summary>
        internal static void Contatos()
        {
            Collider2D[] cs = Ativos();
            HashSet<(Collider2D, Collider2D)> agora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Length; i++)
            {
                for (int j = i + 1; j < cs.Length; j++)
                {
                    Vector3 a = cs[i].transform.position, b = cs[j].transform.position;
                    // Unlike Unity, a pair gets messages here even when neither object has a
                    // Rigidbody2D, and each box's size ignores the transform's scale and rotation.
                    if (cs[i].gameObject != cs[j].gameObject
                        && Math.Abs(a.x - b.x) < (cs[i].tamanho.x + cs[j].tamanho.x) / 2
                        && Math.Abs(a.y - b.y) < (cs[i].tamanho.y + cs[j].tamanho.y) / 2)
                    {
                        agora.Add((cs[i], cs[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in agora)
            {
                bool novo = !tocando.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Par(a, b, novo ? "OnTriggerEnter2D" : "OnTriggerStay2D");
                }
                else if (novo)
                {
                    // Only the entering frame sends a collision message in this stub; Unity also
                    // sends OnCollisionStay2D while solid colliders keep touching and
                    // OnCollisionExit2D when they part.
                    Host.Enviar(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                    Host.Enviar(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
            foreach ((Collider2D a, Collider2D b) in tocando.Where(p => !agora.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Par(a, b, "OnTriggerExit2D");
            }
            tocando = agora;
        }

        static void Par(Collider2D a, Collider2D b, string mensagem)
        {
            if (a.gameObject)
            {
                Host.Enviar(a.gameObject, mensagem, b);
            }
            if (b.gameObject)
            {
                Host.Enviar(b.gameObject, mensagem, a);
            }
        }

        internal static void Limpar()
        {
            tocando.Clear();
        }
    }
}
