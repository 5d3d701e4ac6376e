/*
 * Shows a star-dependent sprite and unlocks zombie choices in a menu: the stored star count picks
 * one of the sprites loaded from the zombiesMenu resource folder and enables colliders on named
 * zombie objects so they can take the clicks handled by useZombie.
 */
using UnityEngine;

public class selectZombie : MonoBehaviour
{
    //variáveis ->
    private Sprite[] characters;

    // Start is called before the first frame update
    void Start()
    {
        characters = Resources.LoadAll<Sprite>("zombiesMenu");
        // Any count above three matches no branch, leaving sprite and colliders unchanged.
        if (controleDoJogo.controlador.estrelasTemp <= 1)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = characters[0];
        }    
        if (controleDoJogo.controlador.estrelasTemp == 2)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = characters[1];
            GameObject.Find("fat").GetComponent<Collider2D>().enabled = true;
            GameObject.Find("runner").GetComponent<Collider2D>().enabled = true;
        }
        if (controleDoJogo.controlador.estrelasTemp == 3)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = characters[2];
            GameObject.Find("fat").GetComponent<Collider2D>().enabled = true;
            GameObject.Find("runner").GetComponent<Collider2D>().enabled = true;
            GameObject.Find("demolisher").GetComponent<Collider2D>().enabled = true;
            GameObject.Find("buried").GetComponent<Collider2D>().enabled = true;
        }
    }
}
