using UnityEngine;

public class tempestade : MonoBehaviour//script para a tempestade da fase final
{
    //variáveis ->
    private int time;
    private int time2;
    public AudioClip thunder;

    // Start is called before the first frame update
    void Start()
    {
        //pegar tempo para os relâmpagos
        time = Mathf.RoundToInt(Time.time + 5);
        time2 = Mathf.RoundToInt(Time.time + 1);
    }

    // Update is called once per frame
    void Update()
    {
        //caso exista ao menos um personagemPrincipal na fase
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            Vector3 posicao = GameObject.FindGameObjectWithTag("Player").transform.position;
            // Times are compared as rounded whole seconds; a flash that is due fires even when
            // the frame of its second was missed.
            if (time <= Mathf.RoundToInt(Time.time))//passou 5 segundos do inicio da cena?
            {
                // Expects the sky to be the fifth child with a MeshRenderer, and both materials in
                // Resources.
                gameObject.transform.GetChild(4).GetComponent<MeshRenderer>().material = Resources.Load("city_sky-storm2", typeof(Material)) as Material;//trocar cor de fundo pro relâmpago
                // The player's z is pushed to 0 during the flash and back to -1 after to draw in
                // front of the flash material; a player at z 4 is left where it is.
                if (posicao.z != 4)//não mudar o z caso o player esteja no nivel +4
                {
                    //mudar o valor Z do player para ele passar na frente do material
                    GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(posicao.x, posicao.y, 0);
                }
                gameObject.GetComponent<AudioSource>().PlayOneShot(thunder);//tocar audio do trovão
                time = Mathf.RoundToInt(Time.time + 5);//5 segundos para repetir
                time2 = Mathf.RoundToInt(Time.time + 1);
            }
            if (time2 == Mathf.RoundToInt(Time.time))//passou 1 segundo do relâmpago?
            {
                gameObject.transform.GetChild(4).GetComponent<MeshRenderer>().material = Resources.Load("city_sky-storm", typeof(Material)) as Material;//tirar a cor de relâmpago do fundo
                if (posicao.z != 4)//não mudar o z caso o player esteja no nivel +4
                {
                    //voltar o valor original
                    GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(posicao.x, posicao.y, -1);
                }
            }
        }
    }
}
