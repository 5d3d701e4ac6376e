/*
 * Records which zombie was clicked by mapping the object's name to an index from 0 to 4 in the
 * shared game controller, then loads the scene stored in lvlTemp.
 */
using UnityEngine;

public class useZombie : MonoBehaviour
{
    void OnMouseDown()
    {
        if (gameObject.name == "corpse")
        {
            controleDoJogo.controlador.zombie = 0;
        }
        if (gameObject.name == "fat")
        {
            controleDoJogo.controlador.zombie = 1;
        }
        if (gameObject.name == "runner")
        {
            controleDoJogo.controlador.zombie = 2;
        }
        if (gameObject.name == "demolisher")
        {
            controleDoJogo.controlador.zombie = 3;
        }
        if (gameObject.name == "buried")
        {
            controleDoJogo.controlador.zombie = 4;
        }
        // Runs even for an unlisted name, keeping the previous choice.
        UnityEngine.SceneManagement.SceneManager.LoadScene(controleDoJogo.controlador.lvlTemp);
    }
}
