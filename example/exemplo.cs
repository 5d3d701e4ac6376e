using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part to start lvl1 on the stand-in engine: makes the level's objects with the
/// game's scripts once the scene loads, plays it by keys and prints the HUD and the result.
/// </summary>
public static class exemplo
{
    public static void Main()
    {
        Host.sceneBuilder = cena =>
        {
            if (cena.name == "lvl1")
            {
                Controlador();
                Fase();
                Jogador(0, 0, 0);
                Sobrevivente("sobrev1", 3, 0.5f, true, 0);
                Sobrevivente("sobrev2", 9, 0.5f, false, -1);
            }
        };
        SceneManager.LoadScene("lvl1");
        Host.Step();
        System.Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ": the zombie walks right, eating each survivor with 21 presses of down.");

        controleDoJogo jogo = controleDoJogo.controlador;
        jogador zumbi = GameObject.FindGameObjectWithTag("Player").GetComponent<jogador>();
        Transform ui = GameObject.FindGameObjectWithTag("meuUI").transform;
        int pvs = zumbi.pvs, segundo = 0;
        bool comia = false;
        while ((!jogo.continuar || zumbi.comer) && !jogo.naoContinuar && Time.timeSinceLevelLoad < 70)
        {
            if (zumbi.comer)
            {
                Host.Release(KeyCode.RightArrow);
                if (Input.GetKey(KeyCode.DownArrow))
                {
                    Host.Release(KeyCode.DownArrow);
                }
                else
                {
                    Host.Press(KeyCode.DownArrow);
                }
            }
            else
            {
                Host.Release(KeyCode.DownArrow);
                Host.Press(KeyCode.RightArrow);
            }
            Host.Step();
            if (zumbi.pvs < pvs)
            {
                System.Console.WriteLine($"A survivor shoots the zombie: pvs {pvs} -> {zumbi.pvs}");
                pvs = zumbi.pvs;
            }
            if (zumbi.comer != comia)
            {
                comia = zumbi.comer;
                System.Console.WriteLine(comia ? $"The zombie eats a survivor at x {zumbi.transform.position.x:0.0}" : "The meal is over");
            }
            if (Time.timeSinceLevelLoad >= segundo + 1)
            {
                segundo++;
                System.Console.WriteLine($"HUD: {ui.GetChild(1).GetComponent<Text>().text} | survivors {ui.GetChild(3).GetComponent<Text>().text} | pvs {ui.GetChild(5).GetComponent<Text>().text}");
            }
        }

        System.Console.WriteLine(jogo.continuar ? $"Level won: {jogo.estrelaslvl01} stars, lvl2 unlocked: {!jogo.lvl2trava}" : "Level lost");
        Host.Tap(KeyCode.Space);
        System.Console.WriteLine("Space loads " + SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The game's controller, kept across loads.
    /// </summary>
    public static controleDoJogo Controlador()
    {
        return new GameObject("controlador").AddComponent<controleDoJogo>();
    }

    /// <summary>
    /// The level's UI, tagged meuUI: texts at children 1, 3 and 5 (time, survivors, pvs), the stars
    /// image at 6 and the panel at 7, both hidden.
    /// </summary>
    public static controleDaFase Fase()
    {
        GameObject ui = new GameObject("UI") { tag = "meuUI" };
        ui.AddComponent<AudioSource>();
        for (int i = 0; i < 8; i++)
        {
            GameObject filho = new GameObject("UI" + i);
            filho.transform.SetParent(ui.transform);
            if (i % 2 == 1 && i < 6)
            {
                filho.AddComponent<Text>();
            }
            if (i >= 6)
            {
                filho.AddComponent<Image>();
                filho.SetActive(false);
            }
        }
        controleDaFase fase = ui.AddComponent<controleDaFase>();
        fase.vitoria = new AudioClip("vitoria");
        fase.derrota = new AudioClip("derrota");
        return fase;
    }

    /// <summary>
    /// The player zombie, tagged Player, two units tall; child 1 shows its victim while it eats.
    /// </summary>
    public static jogador Jogador(float x, float y, float z)
    {
        GameObject zumbi = new GameObject("zumbi") { tag = "Player" };
        zumbi.transform.position = new Vector3(x, y, z);
        zumbi.AddComponent<SpriteRenderer>();
        zumbi.AddComponent<Animator>();
        zumbi.AddComponent<AudioSource>();
        zumbi.AddComponent<Rigidbody2D>();
        zumbi.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        for (int i = 0; i < 2; i++)
        {
            GameObject filho = new GameObject("zumbi" + i);
            filho.transform.SetParent(zumbi.transform);
            filho.AddComponent<SpriteRenderer>();
            filho.SetActive(false);
        }
        jogador j = zumbi.AddComponent<jogador>();
        j.mordida = new AudioClip("mordida");
        j.quebrar = new AudioClip("quebrar");
        j.sobrevPain = new AudioClip("sobrevPain");
        return j;
    }

    /// <summary>
    /// A survivor with the script T, tagged sobrevivente, on layer 2 and two units tall, facing left
    /// when olhaEsquerda.
    /// </summary>
    public static T Sobrevivente<T>(string nome, float x, float y, bool olhaEsquerda) where T : MonoBehaviour, new()
    {
        GameObject s = new GameObject(nome) { tag = "sobrevivente", layer = 2 };
        s.transform.position = new Vector3(x, y, 0);
        s.AddComponent<SpriteRenderer>().flipX = olhaEsquerda;
        s.AddComponent<Animator>();
        s.AddComponent<AudioSource>();
        s.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        return s.AddComponent<T>();
    }

    /// <summary>
    /// A standing survivor that sees layers 0 and 1 at depth visaoLayer.
    /// </summary>
    public static pessoa Sobrevivente(string nome, float x, float y, bool olhaEsquerda, float visaoLayer)
    {
        pessoa p = Sobrevivente<pessoa>(nome, x, y, olhaEsquerda);
        p.tudo = 3;
        p.visaoLayer = visaoLayer;
        p.tiro = new AudioClip("tiro");
        return p;
    }
}
