// Stand-in for the Unity engine, not Unity's code: the components the game's scripts use. Renderers,
// animators and audio sources keep what was set or played, so it can be read back; nothing is
// drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class MeshRenderer : Component
    {
        Material material_;

        public Material material
        {
            get { return material_ ??= new Material { name = gameObject.name }; }
            set { material_ = value; }
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state last played while the animator was enabled.
        /// </summary>
        public string currentState { get; private set; }

        public void Play(string stateName)
        {
            if (enabled)
            {
                currentState = stateName;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Every clip played, in order.
        /// </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// Only the source's own clip started by Play counts, and no script starts one; a one-shot
        /// leaves it false.
        /// </summary>
        public bool isPlaying
        {
            get { return false; }
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (enabled)
            {
                played.Add(clip);
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }
}
