/*
 * Drives the tutorial hints by showing sprites from the 'paineis' set on the UI object's child 7,
 * in response to the player's state and to trigger contacts. Each hint hides after about three
 * seconds. tempo holds the whole second at which to hide the panel, and tempoPainel marks that a
 * panel is showing, so door and eating hints wait until the current one closes. It also sets the
 * shared tutorial flag that controleDoJogo reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class controleTutorial : MonoBehaviour
{
    jogador jogadorRef;
    GameObject uiRef;
    float tempo;
    bool tempoPainel;
    bool sobrevTutorial;
    bool controles;
    [SerializeField] Sprite[] paineis;
    bool startTutorial;
    // Start is called before the first frame update
    void Start()
    {
        controleDoJogo.controlador.tutorial = true;
        paineis = Resources.LoadAll<Sprite>("paineis");
        jogadorRef = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>();
        uiRef = GameObject.FindGameObjectWithTag("meuUI");
    }

    // Update is called once per frame
    void Update()
    {
        if(startTutorial == false)
        {
            uiRef.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[5];
            uiRef.transform.GetChild(7).gameObject.SetActive(true);
            // Time is rounded to whole seconds. At Time.time 4.4, tempo becomes 7, and the check
            // below hides the panel once the rounded time reaches 7.
            tempo = Mathf.RoundToInt(Time.time) + 3;
            startTutorial = true;
        }

        if (startTutorial == true)
        {
            // Both sides are whole seconds, so the panel hides during the frames whose rounded
            // time equals tempo.
            if (tempo == Mathf.RoundToInt(Time.time))
            {
                uiRef.transform.GetChild(7).gameObject.SetActive(false);
                tempoPainel = false;
            }

            if (jogadorRef.qualPorta != null)
            {
                if(tempoPainel == false)
                {
                    uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[6];
                    uiRef.transform.GetChild(7).gameObject.SetActive(true);
                    tempo = Mathf.RoundToInt(Time.time) + 3;
                    tempoPainel = true;
                }
            }

            if (jogadorRef.comer == true)
            {
                if(tempoPainel == false)
                {
                    uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[7];
                    uiRef.transform.GetChild(7).gameObject.SetActive(true);
                    tempo = Mathf.RoundToInt(Time.time) + 3;
                    tempoPainel = true;
                }
            }

            // controles lets this end-of-level hint run only once. It waits while comer is true,
            // and it disables the player's jogador component.
            if (controleDoJogo.controlador.continuar == true && controles == false)
            {
                if(jogadorRef.comer == false)
                {
                    jogadorRef.qualPorta = null;
                    jogadorRef.enabled = false;
                    uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[4];
                    uiRef.transform.GetChild(7).gameObject.SetActive(true);
                    tempo = Mathf.RoundToInt(Time.time) + 3;
                    controles = true;
                    tempoPainel = true;
                }
            }

            // naoContinuar stays set once the level is lost, so this panel is reactivated every
            // frame.
            if (controleDoJogo.controlador.naoContinuar == true)
            {
                jogadorRef.enabled = false;
                uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[3];
                uiRef.transform.GetChild(7).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Any collider entering this trigger reopens the panel and restarts the three-second timer.
    /// The sprite changes only when no panel is showing: to entry 9 the first time, and to entry 8
    /// on later entries.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (sobrevTutorial == false && tempoPainel == false)
        {
            uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[9];
            sobrevTutorial = true;
        }
        else if ((sobrevTutorial == true && tempoPainel == false))
        {
            uiRef.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[8];
        }
        uiRef.transform.GetChild(7).gameObject.SetActive(true);
        tempo = Mathf.RoundToInt(Time.time) + 3;
        tempoPainel = true;
    }
}
