/*
 * Patrolling survivor that walks back and forth over a fixed count. Like pessoa, it shoots the
 * player when a 7-unit ray in its walking direction meets an object tagged "Player". When nothing
 * is seen it calls patrulha every frame, which plays the walk clip, moves the survivor and turns
 * it at the end of each leg. Spotting the player disables the Animator so the shooting sprite set
 * by hand stays visible; the next patrol frame turns the Animator back on.
 */
using UnityEngine;

public class pessoa2 : MonoBehaviour
{
    public RaycastHit2D visao;
    private bool direcao;
    /// <summary>
    /// Progress along the current leg, 0.1 per patrol frame; it is public, so a survivor can start
    /// partway through a leg.
    /// </summary>
    public float distancia;
    private float reload;
    private float mov = 1.5f;
    /// <summary>
    /// Leg length in distancia units: 25 / 0.1 = 250 patrol frames per leg, so the ground covered
    /// at speed 1.5 depends on the frame rate.
    /// </summary>
    private float dTotal = 25;
    /// <summary>
    /// Damage per shot: 2 with shotgun, otherwise 1.
    /// </summary>
    private int dano = 1;
    public bool pistol;
    public bool shotgun;
    public bool sniper;
    public LayerMask tudo;
    public float visaoLayer;
    public AudioClip tiro;
    private jogador jogadorRef;
    private Sprite[] sobrevIdle;
    private Sprite[] sobrevShoot;
    private int pSkin;
    // Start is called before the first frame update
    void Start()
    {
        jogadorRef = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>();
        direcao = gameObject.GetComponent<SpriteRenderer>().flipX;
        sobrevShoot = Resources.LoadAll<Sprite>("sobrev123shoot");
        if (shotgun)
        {
            pSkin = 1;
            dano = 2;
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (!direcao)
        {
            visao = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), Vector2.right, 7, tudo, visaoLayer, visaoLayer);
            Debug.DrawRay(new Vector2(transform.position.x, gameObject.transform.position.y), Vector2.right * 7, Color.magenta, 0, false);

        }
        else
        {
            visao = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), Vector2.left, 7, tudo, visaoLayer, visaoLayer);
            Debug.DrawRay(new Vector2(transform.position.x, gameObject.transform.position.y), Vector2.left * 7, Color.magenta, 0, false);
        }

        if (visao.collider != null)
        {
            Debug.Log(visao.collider.gameObject);
            if (visao.collider.gameObject.tag == "Player")
            {
                // Otherwise the Animator would replace the shooting sprite set below on its next
                // update.
                if (gameObject.GetComponent<Animator>().enabled)
                {
                    gameObject.GetComponent<Animator>().enabled = false;
                }

                if (!direcao)
                {
                    gameObject.GetComponent<SpriteRenderer>().flipX = false;
                    gameObject.GetComponent<SpriteRenderer>().sprite = sobrevShoot[pSkin];
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().flipX = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = sobrevShoot[pSkin];
                }
                // Same firing rate as pessoa: about 100 frames between shots.
                if (reload <= 0)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(tiro);
                    jogadorRef.pvs = jogadorRef.pvs - dano;
                    reload = 10;
                }

            }
            else
            {
                patrulha();
            }
        }
        else
        {
            patrulha();
        }
        if (reload > 0)
        {
            reload = reload - 0.1f;
        }
    }
    void patrulha()
    {
        if (!gameObject.GetComponent<Animator>().enabled)
        {
            gameObject.GetComponent<Animator>().enabled = true;
        }
        // Takes one step in the facing direction with the shotgun or plain walk clip, while the
        // leg is not yet complete.
        if (distancia < dTotal && !direcao)
        {
            if (shotgun)
            {
                gameObject.GetComponent<Animator>().Play("sobrev2wc");
            }
            else
            {
                gameObject.GetComponent<Animator>().Play("sobrev1wc");
            }
            transform.position += new Vector3(1, 0, 0).normalized * mov * Time.deltaTime;
            distancia = distancia + 0.1f;
        }
        else if (distancia < dTotal && direcao)
        {
            if (shotgun)
            {
                gameObject.GetComponent<Animator>().Play("sobrev2wc");
            }
            else
            {
                gameObject.GetComponent<Animator>().Play("sobrev1wc");
            }
            transform.position += new Vector3(-1, 0, 0).normalized * mov * Time.deltaTime;
            distancia = distancia + 0.1f;
        }
        // At the end of a leg, distancia restarts and both direcao and flipX flip, so the ray
        // turns with the sprite.
        if (distancia >= dTotal)
        {
            distancia = 0;
            if (!direcao)
            {
                direcao = true;
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
            }
            else
            {
                direcao = false;
                gameObject.GetComponent<SpriteRenderer>().flipX = false;
            }
        }
    }
}
