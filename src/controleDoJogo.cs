/*
 * Keeps progress in one instance that persists across scenes, reached through the static
 * controlador, and handles global keys each frame. Level scenes write stars, lock flags and the
 * continuar or naoContinuar outcome here, and the menu reads them back. The Space key uses those
 * outcome flags to move to the next level, zombieMenu or menuStars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controleDoJogo : MonoBehaviour
{
    public static controleDoJogo controlador;

    public bool continuar, naoContinuar;

    public int mortosTotal, estrelasTotal;

    public int estrelaslvl01, estrelaslvl02, estrelaslvl03, estrelaslvl04, estrelaslvl05, estrelaslvl06, estrelaslvl07, estrelaslvl08, estrelaslvl09, estrelaslvl10, estrelaslvl11, estrelaslvl12;
    public bool lvl2trava = true, lvl3trava = true, lvl4trava = true, lvl5trava = true, lvl6trava = true, lvl7trava = true, lvl8trava = true, lvl9trava = true, lvl10trava = true, lvl11trava = true, lvl12trava = true;

    public bool tutorial, lvl1trava;

    public int estrelasTemp, zombie, lvlTemp;

    /// <summary>
    /// The first instance survives scene loads. Any later copy, such as one in a scene that is
    /// loaded again, destroys itself so that controlador keeps pointing at the first.
    /// </summary>
    void Awake()
    {
        if (controlador != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            controlador = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame. With 12 levels at 3 stars each, the highest possible total is
        // 36, which the Space handler below checks.
        estrelasTotal = estrelaslvl01 + estrelaslvl02 + estrelaslvl03 + estrelaslvl04 + estrelaslvl05 + estrelaslvl06 + estrelaslvl07 + estrelaslvl08 + estrelaslvl09 + estrelaslvl10 + estrelaslvl11 + estrelaslvl12;

        Scene currentScene = SceneManager.GetActiveScene();

        if (currentScene.isLoaded)
        {
            if(currentScene.buildIndex == 0)
            {
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    SceneManager.LoadScene("menuStars");
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
            }

            // This Escape check has no scene check of its own, so on build index 0 the same press
            // reaches both Application.Quit above and this load.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                tutorial = false;
                zombie = 0;
                SceneManager.LoadScene("inicial");
            }

            if (Input.GetKeyDown(KeyCode.M))
            {
                tutorial = false;
                zombie = 0;
                SceneManager.LoadScene("menuStars");
            }

            // R and Space act only in scenes past build index 2.
            if (currentScene.buildIndex > 2)
            {
                if (Input.GetKeyDown(KeyCode.R))
                {
                    SceneManager.LoadScene(currentScene.buildIndex);
                }
           
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    if (continuar == true)
                    {
                        // With all 36 stars the next target is build index 15; otherwise it is the
                        // scene after this one. In the tutorial the target loads directly.
                        // Otherwise zombieMenu loads, and lvlTemp is left holding the target.
                        if(estrelasTotal == 36)
                        {
                            lvlTemp = 15;
                        }
                        else
                        {
                            lvlTemp = SceneManager.GetActiveScene().buildIndex + 1;
                        }
                        
                        if (tutorial == true)
                        {
                            SceneManager.LoadScene(lvlTemp);
                            tutorial = false;
                        }
                        else
                        {
                            SceneManager.LoadScene("zombieMenu");
                        }
                    }

                    if (naoContinuar == true)
                    {
                        SceneManager.LoadScene("menuStars");
                    }
                }
              
            }
        }
    }
}
