/*
 * Survivor that watches a 30-unit ray on the side it faces. When the ray meets an object tagged
 * "Player", it activates a weapon child on that side, sets armado and moves toward the player at
 * speed 2. After about 100 frames with nothing seen, patrulha hides both weapons and flips the
 * survivor around. freq counts those frames and holds while the player stays in sight.
 */
using UnityEngine;

public class pessoa3 : MonoBehaviour
{
    public RaycastHit2D visao;
    /// <summary>
    /// Follows the sprite's flipX: false faces right, true faces left.
    /// </summary>
    private bool direcao;
    private float reload;
    public bool armado;
    public LayerMask tudo;
    /// <summary>
    /// Only the sign of alcance sets the ray's direction; its reach comes from the distance
    /// argument 30.
    /// </summary>
    private float alcance = 55;
    private float frequencia = 10;
    public float freq = 10;
    private float mov = 2;

    // Start is called before the first frame update
    void Start()
    {

        // The ray looks straight ahead, 30 units on depth 0 only.
        visao = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y),
            new Vector2(alcance, 0), 30, tudo, 0,0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!direcao)
        {
            visao = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y),
                new Vector2(alcance , 0), 30, tudo, 0,0);

            // Drawn in the editor to a fixed world x of ±7.7, not to the ray's real end.
            Debug.DrawLine(transform.position, new Vector3(7.7f ,transform.position.y, transform.position.z),
                Color.green);
        }
        else
        {
            visao = Physics2D.Raycast(new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), 
                new Vector2(-alcance, 0), 30, tudo, 0,0);
            Debug.DrawLine(transform.position, new Vector3(-7.7f, transform.position.y, transform.position.z),
                Color.green);
        }

        if (visao.collider != null)
        {
            Debug.Log(visao.collider.gameObject);
            if (visao.collider.gameObject.tag == "Player")
            {
                freq = freq + 0.1f;
                // direcao is read again from flipX, so the chase follows the sprite's current
                // facing; child 0 is the right-side weapon and child 1 the left.
                direcao = gameObject.GetComponent<SpriteRenderer>().flipX;
                if (!direcao)
                {
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    armado = true;
                    transform.position += new Vector3(1, 0, 0).normalized * mov * Time.deltaTime;
                }
                if (direcao)
                {
                    gameObject.transform.GetChild(1).gameObject.SetActive(true);
                    armado = true;
                    transform.position += new Vector3(-1, 0, 0).normalized * mov * Time.deltaTime;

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
        if (freq > 0)
        {
            freq = freq - 0.1f;
        }
    }
    /// <summary>
    /// Hides both weapon children and clears armado, then flips the sprite and direcao together
    /// before refilling freq to 10.
    /// </summary>
    void patrulha()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        armado = false;
        if (!gameObject.GetComponent<SpriteRenderer>().flipX)
        {
            direcao = true;
                gameObject.GetComponent<SpriteRenderer>().flipX = true;
        }
        else
        {
                direcao = false;
                gameObject.GetComponent<SpriteRenderer>().flipX = false;
        }
        freq = frequencia;
    }

}
