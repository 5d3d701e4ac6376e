/*
 * Fills in the level-select screen once, when it starts. It reads the shared
 * controleDoJogo.controlador state and activates the child for each level whose lock flag is
 * cleared. It then looks up the objects named estrelas1 to estrelas12 and gives each the star
 * sprite that matches that level's saved count. Nothing is refreshed afterwards, so changes to the
 * shared state show only when this scene is loaded again.
 */
using UnityEngine;

public class atualizaStars : MonoBehaviour
{
    /// <summary>
    /// Sprites loaded from the Resources folder 'estrelas'. Entries 1 to 3 are indexed directly by
    /// a star count, and entry 0 is never read here.
    /// </summary>
    Sprite[] estrelasImg;

    // Start is called before the first frame update
    void Start()
    {
        // Needs at least four sprites, because star counts up to 3 are used as indices into this
        // array.
        estrelasImg = Resources.LoadAll<Sprite>("estrelas");

        // The child index is one less than the level number, so level 2 maps to child 1 and level
        // 12 to child 11. Child 0 is not touched, and a flag that stays true leaves its child in
        // whatever state the scene saved.
        if (controleDoJogo.controlador.lvl2trava == false)
        {
            // Only SetActive(true) is called here, never false, so a child the scene saved as
            // active stays active even while its level is locked.
            this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl3trava == false)
        {
            this.gameObject.transform.GetChild(2).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl4trava == false)
        {
            this.gameObject.transform.GetChild(3).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl5trava == false)
        {
            this.gameObject.transform.GetChild(4).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl6trava == false)
        {
            this.gameObject.transform.GetChild(5).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl7trava == false)
        {
            this.gameObject.transform.GetChild(6).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl8trava == false)
        {
            this.gameObject.transform.GetChild(7).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl9trava == false)
        {
            this.gameObject.transform.GetChild(8).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl10trava == false)
        {
            this.gameObject.transform.GetChild(9).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl11trava == false)
        {
            this.gameObject.transform.GetChild(10).gameObject.SetActive(true);
        }
        if (controleDoJogo.controlador.lvl12trava == false)
        {
            this.gameObject.transform.GetChild(11).gameObject.SetActive(true);
        }

        // The order matters: GameObject.Find returns only active objects, so these lookups must
        // come after the activation step. A name whose object is still inactive yields null.
        GameObject estrelas01 = GameObject.Find("estrelas1");
        GameObject estrelas02 = GameObject.Find("estrelas2");
        GameObject estrelas03 = GameObject.Find("estrelas3");
        GameObject estrelas04 = GameObject.Find("estrelas4");
        GameObject estrelas05 = GameObject.Find("estrelas5");
        GameObject estrelas06 = GameObject.Find("estrelas6");
        GameObject estrelas07 = GameObject.Find("estrelas7");
        GameObject estrelas08 = GameObject.Find("estrelas8");
        GameObject estrelas09 = GameObject.Find("estrelas9");
        GameObject estrelas10 = GameObject.Find("estrelas10");
        GameObject estrelas11 = GameObject.Find("estrelas11");
        GameObject estrelas12 = GameObject.Find("estrelas12");

     // A count of 0 skips the block and leaves the renderer's own sprite in place.
     if (controleDoJogo.controlador.estrelaslvl01 != 0)
        {
            // The loop only assigns the sprite whose index equals the count. With estrelaslvl01 =
            // 2, i = 3 fails, i = 2 assigns estrelasImg[2], and i = 1 fails. A count above 3 or
            // below 0 matches nothing and changes no sprite.
            for(int i = 3; i >= 1; i--)
            {
                if(controleDoJogo.controlador.estrelaslvl01 == i)
                {
                    estrelas01.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
            
        }
        // Each remaining level repeats the same pattern, reading its own estrelaslvlNN field and
        // writing to the matching estrelasNN object.
        if (controleDoJogo.controlador.estrelaslvl02 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl02 == i)
                {
                    estrelas02.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl03 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl03 == i)
                {
                    estrelas03.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl04 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl04 == i)
                {
                    estrelas04.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl05 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl05 == i)
                {
                    estrelas05.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl06 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl06 == i)
                {
                    estrelas06.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl07 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl07 == i)
                {
                    estrelas07.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl08 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl08 == i)
                {
                    estrelas08.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl09 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl09 == i)
                {
                    estrelas09.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl10 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl10 == i)
                {
                    estrelas10.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        if (controleDoJogo.controlador.estrelaslvl11 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl11 == i)
                {
                    estrelas11.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
        // Level 12 is the last one; its count is written by the lvl12 branch of
        // controleDaFase.atualizaMenu.
        if (controleDoJogo.controlador.estrelaslvl12 != 0)
        {
            for (int i = 3; i >= 1; i--)
            {
                if (controleDoJogo.controlador.estrelaslvl12 == i)
                {
                    estrelas12.GetComponent<SpriteRenderer>().sprite = estrelasImg[i];
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
