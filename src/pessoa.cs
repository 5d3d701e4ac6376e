/*
 * Stationary armed survivor that casts a 7-unit ray toward the side it faces and shoots whenever
 * the ray meets an object tagged "Player", lowering that object's jogador.pvs. Weapon flags set in
 * the inspector choose its sprites and the damage of each shot. When the player isn't in sight it
 * waits, then turns around. freq counts frames until the next turn, and reload counts frames
 * between shots.
 */
using UnityEngine;

public class pessoa : MonoBehaviour
{
    public RaycastHit2D visao;
    /// <summary>
    /// False looks right and true looks left; it starts from the sprite's flipX.
    /// </summary>
    private bool direcao;
    private float reload;
    public bool shotgun;
    public bool sniper;
    public LayerMask tudo;
    public float visaoLayer;
    public AudioClip tiro;
    private jogador jogadorRef;
    private Sprite[] sobrevIdle;
    private Sprite[] sobrevShoot;
    private int pSkin;
    /// <summary>
    /// Value freq is refilled to after each turn.
    /// </summary>
    private float frequencia = 20;
    public float freq = 20;
    /// <summary>
    /// Damage per shot: 1 by default, 2 with shotgun, 3 with sniper (sniper wins if both flags are
    /// set).
    /// </summary>
    private int dano = 1;
     // Start is called before the first frame update
    void Start()
    {
        jogadorRef = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>();
        direcao = gameObject.GetComponent<SpriteRenderer>().flipX;
        sobrevIdle = Resources.LoadAll<Sprite>("sobrev1idle");
        // pSkin picks the frame from this shared sheet, so it needs at least three sprites.
        sobrevShoot = Resources.LoadAll<Sprite>("sobrev123shoot");
        if (shotgun)
        {
            sobrevIdle = Resources.LoadAll<Sprite>("sobrev2idle");
            pSkin = 1;
            dano = 2;
        }
        if (sniper)
        {
            sobrevIdle = Resources.LoadAll<Sprite>("sobrev3idle");
            pSkin = 2;
            dano = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!direcao)
        {
            // minDepth and maxDepth are both visaoLayer, so only colliders at that z depth can
            // block the ray or be seen.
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
                // Adding 0.1 here cancels the decrement below, so freq holds still and the
                // survivor doesn't turn while it sees the player.
                freq = freq + 0.1f;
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
                // reload is set to 10 and drops by 0.1 per frame, so shots come about 100 frames
                // apart, tied to the frame rate rather than to time.
                if (reload <= 0)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(tiro); 
                    jogadorRef.pvs = jogadorRef.pvs - dano;
                    reload = 10;
                }

            }
            else if (freq <= 0)
            {
                patrulha();
            }
        }
        else if (freq <= 0)
        {
            patrulha();
        }
        // Starting from the full 20, about 200 frames without a sighting pass before patrulha
        // turns the survivor.
        if (freq > 0) {
            freq = freq - 0.1f;
        }
        if (reload > 0)
        {
            reload = reload - 0.1f;
        }
    }

    /// <summary>
    /// Turns around without changing flipX, because the idle sheet holds both facings; the frame is
    /// chosen from the new direction and the current flip. freq is then refilled for the next wait.
    /// </summary>
    void patrulha()
    {
        if (!direcao)
        {
            direcao = true;
            if(!gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrevIdle[1];
            }
            if (gameObject.GetComponent<SpriteRenderer>().flipX)
            { 
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrevIdle[0];
            }
        }
        else
        {
            direcao = false;
            if (!gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrevIdle[0];
            }
            if (gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrevIdle[1];
            }
        }
        freq = frequencia;
    }

}
