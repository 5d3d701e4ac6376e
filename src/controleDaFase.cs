/*
 * Runs one level. It counts the tagged survivors at start, then each frame updates the survivor
 * count, countdown and player health on screen. This continues until the player is gone, the time
 * runs out or no survivors are left. The result is written to the shared
 * controleDoJogo.controlador: a win stores the stars, unlocks the next level through atualizaMenu
 * and sets continuar, while a loss sets naoContinuar. controleDoJogo reads those flags when Space
 * is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controleDaFase : MonoBehaviour
{
    /// <summary>
    /// Level length in seconds. tempo counts down from it using the time since this scene loaded,
    /// so reloading the scene restarts the clock.
    /// </summary>
    public int cronometro = 60;
    int tempo;
    int estrelas;
    Sprite[] estrelasImg;
    [SerializeField] Sprite[] paineis;
    GameObject[] sobreviventes;
    bool lvlCompleto;
    bool gameOver;
    /// <summary>
    /// Survivor count taken once in Start. When the round ends, it counts as won only if fewer
    /// survivors remain than this.
    /// </summary>
    public int quantos;

    public AudioClip vitoria, derrota;
    bool tocou;

    private void Start()
    {
        // The controller outlives scene loads, so results left by the previous level are cleared
        // here before this level starts.
        controleDoJogo.controlador.continuar = false;
        controleDoJogo.controlador.naoContinuar = false;
        controleDoJogo.controlador.estrelasTemp = 0;
        controleDoJogo.controlador.lvlTemp = 0;
        paineis = Resources.LoadAll<Sprite>("paineis");
        estrelasImg = Resources.LoadAll<Sprite>("estrelas");
        // If the level starts with no survivors, quantos is 0 and the first Update ends in defeat,
        // because 0 < 0 is false.
        quantos = GameObject.FindGameObjectsWithTag("sobrevivente").Length;
    }

    void Update()
    {
        // This check runs every frame once the player is gone, unless the level is already won.
        // tocou keeps the defeat sound from replaying each frame.
        if (GameObject.FindGameObjectWithTag("Player") == null && lvlCompleto == false)
        {
            gameOver = true;
            this.gameObject.transform.GetChild(7).gameObject.GetComponent<Image>().sprite = paineis[10];
            this.gameObject.transform.GetChild(7).gameObject.SetActive(true);

            if (!tocou)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(derrota);
                tocou = true;
            }

            controleDoJogo.controlador.estrelasTemp = 0;
            controleDoJogo.controlador.continuar = false;
            controleDoJogo.controlador.naoContinuar = true;
        }

        // The missing-player block above sets gameOver in the same frame, so the Player lookup
        // inside this block only runs while a player exists.
        if (gameOver == false && lvlCompleto == false)
        {
            sobreviventes = GameObject.FindGameObjectsWithTag("sobrevivente");
            this.gameObject.transform.GetChild(3).gameObject.GetComponent<Text>().text = sobreviventes.Length.ToString();

            // Example: with cronometro 60 and 12.6 seconds since load, tempo is 60 - 13 = 47,
            // shown as '47 sec'.
            tempo = cronometro - Mathf.RoundToInt(Time.timeSinceLevelLoad);
            this.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = tempo.ToString() + " sec";
            this.gameObject.transform.GetChild(5).gameObject.GetComponent<Text>().text = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>().pvs.ToString();

            if (tempo <= 0 || sobreviventes.Length <= 0)
            {
                // The round ends when time runs out or every survivor is gone, and it is a win
                // only if at least one survivor was removed. Example: with quantos 5, a timer that
                // ends with 5 left is a loss, and one that ends with 2 left is a win.
                if (sobreviventes.Length < quantos)
                {
                    lvlCompleto = true;
                    // Stars are set by the survivors left: 0 gives 3, 1 or 2 gives 2, and 3 or
                    // more gives 1. The sprite index equals the star count.
                    if (sobreviventes.Length <= 0)
                    {
                        estrelas = 3;
                        this.gameObject.transform.GetChild(6).gameObject.GetComponent<Image>().sprite = estrelasImg[3];
                    }
                    if (sobreviventes.Length >= 1 && sobreviventes.Length < 3)
                    {
                        estrelas = 2;
                        this.gameObject.transform.GetChild(6).gameObject.GetComponent<Image>().sprite = estrelasImg[2];
                    }
                    if (sobreviventes.Length >= 3)
                    {
                        estrelas = 1;
                        this.gameObject.transform.GetChild(6).gameObject.GetComponent<Image>().sprite = estrelasImg[1];
                    }
                    this.gameObject.GetComponent<AudioSource>().PlayOneShot(vitoria);
                    this.gameObject.transform.GetChild(6).gameObject.SetActive(true);
                    controleDoJogo.controlador.estrelasTemp = estrelas;

                    // atualizaMenu reads estrelas, so the star count must be set before this call.
                    atualizaMenu();

                    controleDoJogo.controlador.continuar = true;
                }
                else
                {
                    // Unlike the missing-player case, this path leaves estrelasTemp as Start reset
                    // it and does not change the panel's sprite.
                    gameOver = true;
                    this.gameObject.GetComponent<AudioSource>().PlayOneShot(derrota);
                    this.gameObject.transform.GetChild(7).gameObject.SetActive(true);
                    controleDoJogo.controlador.naoContinuar = true;
                }
            }
        }
    }

    /// <summary>
    /// Writes this run's stars into the slot for the level named by the active scene and unlocks
    /// the next level. lvl12 unlocks nothing, and any other scene name changes nothing. The stored
    /// count is overwritten, so replaying a level with 1 star after an earlier 3 leaves 1.
    /// </summary>
    void atualizaMenu()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "lvl1")
        {
            controleDoJogo.controlador.estrelaslvl01 = estrelas;
            controleDoJogo.controlador.lvl2trava = false;
        }

        if (currentScene.name == "lvl2")
        {
            controleDoJogo.controlador.estrelaslvl02 = estrelas;
            controleDoJogo.controlador.lvl3trava = false;
        }
       
        if (currentScene.name == "lvl3")
        {
            controleDoJogo.controlador.estrelaslvl03 = estrelas;
            controleDoJogo.controlador.lvl4trava = false;
        }
      
        if (currentScene.name == "lvl4")
        {
            controleDoJogo.controlador.estrelaslvl04 = estrelas;
            controleDoJogo.controlador.lvl5trava = false;
        }
      
        if (currentScene.name == "lvl5")
        {
            controleDoJogo.controlador.estrelaslvl05 = estrelas;
            controleDoJogo.controlador.lvl6trava = false;
        }
      
        if (currentScene.name == "lvl6")
        {
            controleDoJogo.controlador.estrelaslvl06 = estrelas;
            controleDoJogo.controlador.lvl7trava = false;
        }

        if (currentScene.name == "lvl7")
        {
            controleDoJogo.controlador.estrelaslvl07 = estrelas;
            controleDoJogo.controlador.lvl8trava = false;
        }
       
        if (currentScene.name == "lvl8")
        {
            controleDoJogo.controlador.estrelaslvl08 = estrelas;
            controleDoJogo.controlador.lvl9trava = false;
        }
        
        if (currentScene.name == "lvl9")
        {
            controleDoJogo.controlador.estrelaslvl09 = estrelas;
            controleDoJogo.controlador.lvl10trava = false;
        }
        
        if (currentScene.name == "lvl10")
        {
            controleDoJogo.controlador.estrelaslvl10 = estrelas;
            controleDoJogo.controlador.lvl11trava = false;
        }
        
        if (currentScene.name == "lvl11")
        {
            controleDoJogo.controlador.estrelaslvl11 = estrelas;
            controleDoJogo.controlador.lvl12trava = false;
        }

        if (currentScene.name == "lvl12")
        {
            controleDoJogo.controlador.estrelaslvl12 = estrelas;
        }
    }
}
