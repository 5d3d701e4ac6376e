/*
 * Drives the player-controlled zombie. Start picks its eating sprites, idle animation, health and
 * speed from controleDoJogo.controlador.zombie. Update reads the arrow keys each frame to walk,
 * fly, eat and use doors. Hitting a survivor starts an eating state (comer) that stops walking
 * until twenty-one down presses finish the meal. The survivor scripts lower pvs when they shoot,
 * and Update destroys the zombie once pvs reaches zero. Trigger callbacks record the door being
 * touched and any light zone, and set the z depth that the door toggle and the eating layer rules
 * read.
 */
using UnityEngine;

public class jogador : MonoBehaviour
{
    /// <summary>
    /// Door trigger currently overlapped, kept by the trigger callbacks and cleared on exit; the up
    /// key only acts on doors while this is set.
    /// </summary>
    public GameObject qualPorta;
    /// <summary>
    /// True while the zombie is on the inside depth (z 4, layer 4) after passing an open door; each
    /// up press at an open door flips it.
    /// </summary>
    private bool dentro;
    /// <summary>
    /// Starting z depth, restored when going back out through an open door.
    /// </summary>
    private float zFora;
    /// <summary>
    /// Eating frames for the zombie type, swapped for the winged set on a winged catch; indexed by
    /// comeFrames, so it needs at least seven sprites.
    /// </summary>
    private Sprite[] comeAnim;
    /// <summary>
    /// Death frames of the current victim, shown on child 1 in step with comeAnim; reloaded on each
    /// survivor collision.
    /// </summary>
    private Sprite[] vitimaAnim;
    /// <summary>
    /// Eating state: set on catching a survivor; it blocks horizontal walking and makes down
    /// presses advance the meal.
    /// </summary>
    public bool comer;
    /// <summary>
    /// Down presses since the last meal frame; every third press advances comeFrames and resets
    /// this to 0.
    /// </summary>
    private int teclaBaixo;
    private int comeFrames;
    /// <summary>
    /// Lets the zombie break closed doors and objects tagged "quebravel"; Start sets it for zombie
    /// type 3.
    /// </summary>
    public bool demolition;
    /// <summary>
    /// Enables up/down movement and the wings animations; zombie type 4 gets it after its first
    /// meal.
    /// </summary>
    public bool asas;
    /// <summary>
    /// Hit points; survivors subtract their damage from it, and the zombie is destroyed once it
    /// drops to 0 or below.
    /// </summary>
    public int pvs = 2;
    public float mov= 2.5f;
    /// <summary>
    /// Set on entering a "luz" trigger and cleared when an open door is used; while set, leaving
    /// the light moves the zombie to z -1.
    /// </summary>
    private bool luzPorta;
    public AudioClip mordida;
    public AudioClip quebrar;
    public AudioClip sobrevPain;
    // Start is called before the first frame update
    void Start()
    {
        // Captured before anything moves the zombie, so walking back out of a door returns it to
        // the scene's original depth.
        zFora = gameObject.transform.position.z;
        // Each branch sets the eating frames, idle clip and starting stats for one zombie type
        // from 0 to 4. Type 0 keeps its inspector values, and any other value loads no eating
        // frames.
        if (controleDoJogo.controlador.zombie == 0)
        {
            comeAnim = Resources.LoadAll<Sprite>("zumbi1come");
            gameObject.GetComponent<Animator>().Play("zumbiidle");
        }
        if (controleDoJogo.controlador.zombie == 1)
        {
            comeAnim = Resources.LoadAll<Sprite>("zumbi2come");
            gameObject.GetComponent<Animator>().Play("zumbi2idle");
            pvs = 2;
            mov = 2.5f;
        }
        if (controleDoJogo.controlador.zombie == 2)
        {
            comeAnim = Resources.LoadAll<Sprite>("zumbi3come");
            gameObject.GetComponent<Animator>().Play("zumbi3idle");
            pvs = 2;
            mov = 4.5f;
        }
        if (controleDoJogo.controlador.zombie == 3)
        {
            comeAnim = Resources.LoadAll<Sprite>("zumbi4come");
            gameObject.GetComponent<Animator>().Play("zumbi4idle");
            pvs = 3;
            mov = 2.5f;
            demolition = true;
        }
        if (controleDoJogo.controlador.zombie == 4)
        {
            comeAnim = Resources.LoadAll<Sprite>("zumbi5come");
            gameObject.GetComponent<Animator>().Play("zumbi5idle");
            pvs = 2;
            mov = 2.5f;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame while pvs stays at or below 0. Children are detached so they are
        // not destroyed along with the zombie half a second later.
        if(pvs <= 0)
        {
            comer = false;
            gameObject.transform.DetachChildren();
            Destroy(gameObject, 0.5f);
        }
        if (Input.GetKey(KeyCode.RightArrow) && !comer)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = false;
            transform.position += new Vector3(1, 0, 0).normalized * mov * Time.deltaTime;
            // Vertical bob: normalizing (0, sin, 0) gives ±1 or zero, so the zombie moves up or
            // down at 2 units/s, changing sign every π/5 s (about 0.63 s). For example, at
            // Time.time 0.1, sin 0.5 ≈ 0.48 gives an upward step.
            transform.position += new Vector3(0, Mathf.Sin(Time.time*5), 0).normalized * 2 * Time.deltaTime;
            animarwc();
        }
        if (Input.GetKey(KeyCode.LeftArrow) && !comer)
        {
            gameObject.GetComponent<SpriteRenderer>().flipX = true;
            transform.position += new Vector3(-1, 0, 0).normalized * mov * Time.deltaTime;
            // The negated angle reverses the bob's phase when walking left.
            transform.position += new Vector3(0, Mathf.Sin(Time.time * -5), 0).normalized * 2 * Time.deltaTime;
            animarwc();
        }
        // Releasing either arrow returns to the idle clip, unless a meal is in progress.
        if(Input.GetKeyUp("right")|| Input.GetKeyUp("left"))
        {
            if (!comer)
            {
                animaridle();
            }

        }

        // Vertical movement only works after gaining wings and uses the same speed mov, which is
        // 4.5 for winged type 4.
        if (Input.GetKey("up") && asas)
        {
            transform.position += new Vector3(0, 1, 0).normalized * mov * Time.deltaTime;
            animarwc();
        }
        if (Input.GetKey("down") && asas)
        {
            transform.position += new Vector3(0, -1, 0).normalized * mov * Time.deltaTime;
            animarwc();
        }

        if (comer)
        {
            // While eating, depth maps to layer: z -1 (set on leaving a light zone) gives layer 1
            // and z 0 gives layer 0. Layer 1 is cleared again when the meal ends.
            if(gameObject.transform.position.z == -1)
            {
                gameObject.layer = 1;
            }
            if (gameObject.transform.position.z == 0)
            {
                gameObject.layer = 0;
            }
            // Twenty-one presses finish a meal. comeFrames climbs from 1 to 6 on presses 3, 6, …
            // 18 and reaches 7 on press 21, where it is reset to 0 before being used as an index,
            // so only frames 0–6 are ever read.
            if (Input.GetKeyDown("down"))
            {
                teclaBaixo = teclaBaixo + 1;
                if(teclaBaixo == 3)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(mordida);
                    comeFrames++;
                    teclaBaixo = 0;
                    // Meal end: hide and unflip the victim child, give the sprite back to the
                    // Animator, and allow walking again.
                    if (comeFrames == 7)
                    {
                        gameObject.transform.GetChild(1).gameObject.SetActive(false);
                        gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().flipX = false;

                        comeFrames = 0;
                        gameObject.GetComponent<Animator>().enabled = true;
                        animaridle();
                        // Type 4 gains flight after a meal, with no gravity and speed 4.5; type 1
                        // gains one hit point per meal.
                        if(controleDoJogo.controlador.zombie == 4)
                        {
                            asas = true;
                            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
                            mov = 4.5f;
                        }
                        if (controleDoJogo.controlador.zombie == 1)
                        {
                            pvs = pvs + 1;
                        }
                        if (gameObject.layer == 1)
                        {
                            gameObject.layer = 0;
                        }
                        comer = false;
                    }
                }


                // Runs on every down press while eating, including the press that ends the meal,
                // which then shows frame 0. Both arrays are read at the same index, so each needs
                // at least seven sprites.
                gameObject.GetComponent<SpriteRenderer>().sprite = comeAnim[comeFrames];
                gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = vitimaAnim[comeFrames];
            }
        }

        // Rotation is reset upright every frame so physics contacts never tip the sprite.
        gameObject.transform.rotation = Quaternion.identity;

        // With an open door, each press toggles between outside (z zFora, layer 0) and inside (z
        // 4, layer 4), putting every object tagged "porta" on the same layer. The state changes
        // happen inside the loop over the doors found.
        if(Input.GetKeyDown("up") && qualPorta != null)
        {
            GameObject[] outras = GameObject.FindGameObjectsWithTag("porta");
            if(qualPorta.name == "portaAberta")
            {
                luzPorta = false;
                if (!dentro)
                {
                    for(int i = outras.Length; i > 0; i--)
                    {
                        gameObject.layer = 4;
                        gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, 4);
                        outras[i-1].layer = 4;
                        dentro = true;
                    }
                }
                else
                {
                    for (int i = outras.Length; i > 0; i--)
                    {
                        gameObject.layer = 0;
                        gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, zFora);
                        outras[i-1].layer = 0;
                        dentro = false;
                    }
                }

            }
            // This check comes after the open-door case, so breaking a door on this press renames
            // it to "portaAberta", but entering takes a second press. The door object stays; only
            // its sprite is cleared, and a "portaQb" prefab is spawned at its position.
            if (qualPorta.name == "portaFechada" && demolition)
            {
                qualPorta.name = "portaAberta";
                qualPorta.GetComponent<SpriteRenderer>().sprite = null;
                Vector3 pos = qualPorta.transform.position;
                Instantiate(Resources.Load("portaQb"), pos, Quaternion.identity);
                gameObject.GetComponent<AudioSource>().PlayOneShot(quebrar);
            }
        }
    }
    /// <summary>
    /// Plays the walk clip for the current zombie type, with type 4 switching to its wings clip
    /// once asas is set; any other type leaves the Animator unchanged.
    /// </summary>
    void animarwc()
    {
        if (controleDoJogo.controlador.zombie == 0)
        {
            gameObject.GetComponent<Animator>().Play("zumbiwc");
        }
        if (controleDoJogo.controlador.zombie == 1)
        {
            gameObject.GetComponent<Animator>().Play("zumbi2wc");
        }
        if (controleDoJogo.controlador.zombie == 2)
        {
            gameObject.GetComponent<Animator>().Play("zumbi3wc");
        }
        if (controleDoJogo.controlador.zombie == 3)
        {
            gameObject.GetComponent<Animator>().Play("zumbi4wc");
        }
        if((controleDoJogo.controlador.zombie == 4) && !asas)
        {
            gameObject.GetComponent<Animator>().Play("zumbi5wc");
        }
        if ((controleDoJogo.controlador.zombie == 4) && asas)
        {
            gameObject.GetComponent<Animator>().Play("zumbi5wings");
        }
    }
    /// <summary>
    /// Idle counterpart of animarwc with the same type mapping; winged type 4 keeps the wings clip
    /// when idle.
    /// </summary>
    void animaridle()
    {
        if (controleDoJogo.controlador.zombie == 0)
        {
            gameObject.GetComponent<Animator>().Play("zumbiidle");
        }
        if (controleDoJogo.controlador.zombie == 1)
        {
            gameObject.GetComponent<Animator>().Play("zumbi2idle");
        }
        if (controleDoJogo.controlador.zombie == 2)
        {
            gameObject.GetComponent<Animator>().Play("zumbi3idle");
        }
        if (controleDoJogo.controlador.zombie == 3)
        {
            gameObject.GetComponent<Animator>().Play("zumbi4idle");
        }
        if ((controleDoJogo.controlador.zombie == 4) && !asas)
        {
            gameObject.GetComponent<Animator>().Play("zumbi5idle");
        }
        if ((controleDoJogo.controlador.zombie == 4) && asas)
        {
            gameObject.GetComponent<Animator>().Play("zumbi5wings");
        }
    }

    private void OnTriggerEnter2D(Collider2D objeto)
    {
        if(objeto.gameObject.tag == "porta")
        {
            qualPorta = objeto.gameObject;
        }
        // A "luz" trigger pulls the zombie to z 0 and arms luzPorta for OnTriggerExit2D.
        if(objeto.gameObject.tag == "luz")
        {
            luzPorta = true;
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
        }
    }
    /// <summary>
    /// Sets the touched door again on every physics step, so after leaving one of two overlapping
    /// doors, the other is picked up again.
    /// </summary>
    private void OnTriggerStay2D(Collider2D objeto)
    {
        if (objeto.gameObject.tag == "porta")
        {
            qualPorta = objeto.gameObject;
        }
    }
    private void OnTriggerExit2D(Collider2D objeto)
    {
        if (objeto.gameObject.tag == "porta")
        {
            qualPorta = null;
        }
        // Leaving a light moves the zombie to z -1 only if no open door was used since it entered
        // the light.
        if (objeto.gameObject.tag == "luz" && luzPorta)
        {
            gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, -1);
        }
    }
    private void OnCollisionEnter2D(Collision2D obstaculo)
    {
      // The victim's death frames come from its script flags: pessoa with shotgun gives sobrev2,
      // with sniper sobrev3 (sniper wins if both are set), and with neither sobrev1. pessoa2 works
      // the same way for shotgun or neither, and the name "sobrev4" overrides all of these.
      if(obstaculo.gameObject.tag == "sobrevivente")
        {
            if (obstaculo.gameObject.GetComponent<pessoa>())
            {
                if(obstaculo.gameObject.GetComponent<pessoa>().shotgun == true)
                {
                    vitimaAnim = Resources.LoadAll<Sprite>("sobrev2death");
                }
                if(obstaculo.gameObject.GetComponent<pessoa>().sniper == true)
                {
                    vitimaAnim = Resources.LoadAll<Sprite>("sobrev3death");
                }
                if (obstaculo.gameObject.GetComponent<pessoa>().shotgun == false && obstaculo.gameObject.GetComponent<pessoa>().sniper == false)
                {
                    vitimaAnim = Resources.LoadAll<Sprite>("sobrev1death");
                }
            }
            if (obstaculo.gameObject.GetComponent<pessoa2>())
            {
                if (obstaculo.gameObject.GetComponent<pessoa2>().shotgun == true)
                {
                    vitimaAnim = Resources.LoadAll<Sprite>("sobrev2death");
                }
                if (obstaculo.gameObject.GetComponent<pessoa2>().shotgun == false && obstaculo.gameObject.GetComponent<pessoa2>().sniper == false)
                {
                    vitimaAnim = Resources.LoadAll<Sprite>("sobrev1death");
                }
            }

            if (obstaculo.gameObject.name == "sobrev4")
            {
                vitimaAnim = Resources.LoadAll<Sprite>("sobrev4death");
            }
            // A winged catch stops movement (mov stays 0 until the meal's end sets 4.5), swaps in
            // the winged eating frames and snaps the zombie onto the victim's position.
            if (asas)
            {
                mov = 0;
                comeAnim = Resources.LoadAll<Sprite>("zumbi5comeW");
                gameObject.transform.position = obstaculo.transform.position;
            }
            gameObject.GetComponent<AudioSource>().PlayOneShot(sobrevPain);
            // The victim object is destroyed at once; after that it appears only as child 1's
            // sprite, matched to the zombie's facing. Disabling the Animator keeps it from
            // overwriting the eating frames set by hand.
            Destroy(obstaculo.gameObject);
            gameObject.GetComponent<SpriteRenderer>().sprite = comeAnim[0];
            gameObject.GetComponent<Animator>().enabled = false;
            gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = vitimaAnim[0];
            if(gameObject.GetComponent<SpriteRenderer>().flipX)
            {
                gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().flipX = true;
            }
            gameObject.transform.GetChild(1).gameObject.SetActive(true); 
            comer = true;
        }
      // Breakable objects are replaced by a "caixaQb" prefab at the same spot. The break sound is
      // skipped while the AudioSource is already playing, so several breaks at once don't stack.
      if(demolition && obstaculo.gameObject.tag == "quebravel")
        {
            Vector3 pos = obstaculo.transform.position;
            Destroy(obstaculo.gameObject);
            Instantiate(Resources.Load("caixaQb"), pos, Quaternion.identity);
            if(!gameObject.GetComponent<AudioSource>().isPlaying)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(quebrar);
            }
        }
    }
}
