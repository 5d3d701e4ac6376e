using UnityEngine;

public class scrollUV : MonoBehaviour//script de movimento de camadas de fundo pelo uv, cia o efeito de paralax (mais afastado, vai mais devagar, mais perto, vai na velocidade do player)
{
    //variáveis ->
    private jogador jogadorRef; //pega o script personagemPrincipal
    private Vector3 jogadorPos; //pega a transforme do personagemPrincipal
    private Transform fundoT; //pega o tamanho do objeto
    public float paralax = 2; //paralax da camera
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player with a jogador component when the scene starts, even
        // though Update checks for it again.
        jogadorRef = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>();
        fundoT = gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        //caso exista ao menos um personagemPrincipal na fase
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            jogadorPos = GameObject.FindGameObjectWithTag("Player").transform.position;
            //tmbém passa essa posição para o uv do objeto
            GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(jogadorPos.x / fundoT.localScale.x / paralax, 0);//divide a posição pelo tamanho do objeto e paralax p/ movimento do uv dos objetos
            //passa a posição do personagemPrincipal para a posição do objeto
            gameObject.transform.position = new Vector3(jogadorPos.x, gameObject.transform.position.y, gameObject.transform.position.z);//passa só pra po eixo x/eixo dos planos

            //caso o personagemPrincipal esteja com asas e o objeto esteja próximo, ele sobe mais devagar com o personagemPrincipal
            if (jogadorRef.asas == true && gameObject.name == "citysky")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, jogadorPos.y+7, gameObject.transform.position.z);
                GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(jogadorPos.x / fundoT.localScale.x / paralax, jogadorPos.y / fundoT.localScale.y / paralax);//divide as escalas para o background sobe mais devagar;
            }
        }
    }
}
