using UnityEngine;


public class titleAnim : MonoBehaviour//script de movimento torto da caixa de inserir nome 
{
    //variáveis -> 
    private float goPos;
    public float paralax = 2; //paralax da camera
    public float speed = 0.02f;//velocidade

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //pega a posição, aumenta aos poucos e, seguindo o paralax, atribui essa posição ao uv do objeto
        goPos += speed;
        // Offset grows by speed per frame, so the scroll rate follows frame rate; larger scale or
        // paralax slows it.
        GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(goPos / gameObject.transform.localScale.x / paralax, 0);//divide a posição pelo tamanho do objeto e paralax p/ movimento do uv dos objetos
    }
}
