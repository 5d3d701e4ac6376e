using UnityEngine;

public class pessoa4 : MonoBehaviour
{
    //variáveis ->

    public RaycastHit2D visao; //raycast para trás do personagem
    bool direcao; //para saber a direção do personagem, false == direita, true == esquerda
    public LayerMask tudo; //layer para a visão da pessoa
    public float visaoLayer;
    private Sprite[] sobrev4i;
    private float frequencia = 20f; //de quanto em quanto tempo o inimigo muda de direção
    public float freq = 20f;
    float mov = 2;

    // Start is called before the first frame update
    void Start()
    {
        //pego os sprites da pessoa
        sobrev4i = Resources.LoadAll<Sprite>("sobrev4idle");
        // The starting look direction comes from how the sprite is flipped in the scene.
        direcao = gameObject.GetComponent<SpriteRenderer>().flipX;
    }

    // Update is called once per frame
    void Update()
    {
        //visao para a direita indo para a direita caso o player nao esteja de costas para a frente
        if (!direcao)
        {
            // The ray reaches 7 units and only hits colliders in the tudo mask whose z lies
            // between visaoLayer and visaoLayer, so the player's z must equal visaoLayer to be
            // seen.
            visao = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), Vector2.right, 7f, tudo, visaoLayer, visaoLayer);
            Debug.DrawRay(new Vector2(transform.position.x, transform.position.y), Vector2.right * 7f, Color.magenta);
        }//visão para a esquerda indo paea a esquerda caso o player nao esteja de costas para tras  
        else
        {
            visao = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y), Vector2.left, 7f, tudo, visaoLayer, visaoLayer);
            Debug.DrawRay(new Vector2(transform.position.x, transform.position.y), Vector2.left * 7f, Color.magenta);
        }
        //visão caso bata em algo
        if (visao.collider != null)
        {
            Debug.Log(visao.collider.gameObject);
            //caso bata no objeto da tag player
            if (visao.collider.gameObject.tag == "Player")
            {
                // Each frame the player is seen, freq gains 0.1 and the decay at the end takes
                // 0.1, so it holds steady while seen and patrol stays off until the player is out
                // of sight long enough.
                freq += 0.1f; //frequencia do seu tempo de visão do player aumenta
                if (gameObject.GetComponent<Animator>().enabled == false)
                { //atribui animaçao 
                    gameObject.GetComponent<Animator>().enabled = true;
                }

                // direcao is not changed while running, so the ray keeps pointing at the player
                // the survivor runs from.
                if (!direcao)//anda para a direita caso o player nao esteja de costas para a frente
                {
                    gameObject.GetComponent<SpriteRenderer>().flipX = true;
                    gameObject.GetComponent<Animator>().Play("sobrev4run");
                    // The survivor runs opposite to where it looks: facing right (direcao false)
                    // it moves left at mov units per second, and flipX is set so the sprite faces
                    // the way it runs.
                    transform.position += (-Vector3.right).normalized * mov * Time.deltaTime;
                }


                if (direcao)//anda para a esquerda
                {
                    gameObject.GetComponent<SpriteRenderer>().flipX = false;
                    gameObject.GetComponent<Animator>().Play("sobrev4run");
                    transform.position += (Vector3.right).normalized * mov * Time.deltaTime;
                }
            }//de outro modo, se freq for menor que zero
            else if (freq <= 0)
            {
                // Patrol only runs once freq has reached zero or below, whether the ray hits
                // something else or nothing.
                patrulha();//vai pra patrulha
            }
        }//de outro modo, satisfaz a mesma condição do acima
        else if (freq <= 0)
        {
            patrulha();//vai pra patrulha
        }

        // The decay is per frame, not per second: from 20, patrol comes back after about 200
        // frames without seeing the player, so the pause depends on frame rate.
        if (freq > 0)//caso a frequencia seja maior que zero, vai diminuindo ela aos poucos
        {
            freq -= 0.1f;
        }
    }

    //função para a patrulha
    private void patrulha()
    {
        // The animator is turned off so the idle sprite set below is not overwritten by the run
        // animation.
        gameObject.GetComponent<Animator>().enabled = false; //desabilita as animações
        if (!direcao)//caso de costas para a direita
        {
            direcao = true;//muda a direção
            //olhar
            //caso flipX esteja falso
            if (!gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                // Which idle sprite is shown depends on both the new direction and the current
                // flipX, so it always needs at least two sprites in Resources/sobrev4idle.
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrev4i[1]; //muda o sprite
            }
            //caso flipX esteja verdadeiro
            if (gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrev4i[0]; //muda o sprite.
            }
        }
        else//caso de costas para a esquerda
        {
            direcao = false; //muda a direção
            //olhar
            //caso flipX esteja falso
            if (!gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrev4i[0]; //muda o sprite
            }
            //caso flipX esteja verdadeiro
            if (gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = sobrev4i[1]; //muda o sprite
            }
        }
        // Resets the wait to frequencia, so the survivor turns again after another 200 frames.
        freq = frequencia; //a freq volta ao normal
    }
}
