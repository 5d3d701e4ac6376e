/*
 * Loads the scene whose name matches the clicked object's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clicaLvl : MonoBehaviour
{
    private void OnMouseDown()
    {
        SceneManager.LoadScene(this.gameObject.name);
    }
}
