/*
 * Gameplay tests that each build a level through nivel with a few objects from exemplo's builders
 * or objeto. Each then drives the host with presses, taps and waits, and asserts on the zombie,
 * the survivors, the level's panel, the sprites and the sounds played. The zumbi, fase and jogo
 * members and the helpers come from the base class teste. Many expected numbers are positions or
 * times: a speed shows up as the x reached after about a second, and two waits on either side of
 * an event bound when it happens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Play: the zombie moved by keys, contacts and rays found by the stand-in's
/// physics from positions, layers and depths.
/// </summary>
public class jogo : teste
{
    /// <summary>
    /// Gives the object the first paineis sprite, so the breaking test can see a broken door's
    /// sprite turn null. gatilho makes the collider a trigger, as for doors, the light and the
    /// tutorial; the box in the breaking test is solid.
    /// </summary>
    static GameObject objeto(string nome, string tag, float x, bool gatilho)
    {
        GameObject o = new GameObject(nome) { tag = tag };
        o.transform.position = new Vector3(x, 0, 0);
        o.AddComponent<SpriteRenderer>().sprite = arte("paineis", 0);
        o.AddComponent<BoxCollider2D>().isTrigger = gatilho;
        return o;
    }

    /// <summary>
    /// The survivor sees depth -1, like fundo in the depth test, which never shoots, so only the
    /// tutorial and the clock drive the panel. The scene builder runs at the end of a frame, so the
    /// objects it makes start only in a later Step.
    /// </summary>
    void tutorial(float x, float xSobrevivente)
    {
        nivel("lvl1", () =>
        {
            exemplo.Sobrevivente("sobrev1", xSobrevivente, 0, false, -1);
            objeto("tutorial", "Untagged", x, true).AddComponent<controleTutorial>();
        });
        Host.Step();
    }

    /// <summary>
    /// Child 7 of the level's UI, the hidden panel image that exemplo.Fase makes.
    /// </summary>
    GameObject painel
    {
        get { return filho(fase, 7); }
    }

    /// <summary>
    /// Checking the panel at 2 s and again at 3 s bounds when the opening tip, paineis 5, goes
    /// away.
    /// </summary>
    [Fact]
    public void tutorialMostraADicaInicialPorUnsTresSegundos()
    {
        tutorial(20, 30);
        Assert.True(jogo.tutorial);
        Assert.True(painel.activeSelf);
        Assert.Same(arte("paineis", 5), painel.GetComponent<Image>().sprite);
        esperar(2);
        Assert.True(painel.activeSelf);
        esperar(1);
        Assert.False(painel.activeSelf);
    }

    [Fact]
    public void tutorialDaDicasNaPortaNoGatilhoEAoComer()
    {
        // Trigger at x 6, survivor at 10 and an open door at 2; the 3 s wait lets the opening tip
        // end first.
        tutorial(6, 10);
        objeto("portaAberta", "porta", 2, true);
        esperar(3);

        // The door at x 2 sets qualPorta and shows paineis 6, and the tip is gone 3.5 s after
        // leaving the door.
        segurar(KeyCode.RightArrow, () => zumbi.qualPorta != null);
        Assert.Same(arte("paineis", 6), painel.GetComponent<Image>().sprite);
        segurar(KeyCode.RightArrow, () => zumbi.qualPorta == null);
        esperar(3.5f);
        Assert.False(painel.activeSelf);

        // Reaching the trigger at x 6 shows paineis 9. Coming back left onto it after passing x 7
        // shows paineis 8.
        segurar(KeyCode.RightArrow, () => painel.activeSelf);
        Assert.Same(arte("paineis", 9), painel.GetComponent<Image>().sprite);
        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 7);
        esperar(3.5f);
        segurar(KeyCode.LeftArrow, () => painel.activeSelf);
        Assert.Same(arte("paineis", 8), painel.GetComponent<Image>().sprite);

        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 7);
        esperar(3.5f);
        // Going right again reaches the survivor at x 10, and paineis 7 shows one frame after
        // eating starts.
        segurar(KeyCode.RightArrow, () => zumbi.comer);
        Host.Step();
        Assert.Same(arte("paineis", 7), painel.GetComponent<Image>().sprite);
    }

    [Fact]
    public void tutorialDepoisDaVitoriaEDaRefeicaoParaOJogador()
    {
        // A survivor at 0.5 touches the zombie, so one frame in, the level is won. The win panel,
        // paineis 4, waits until the meal ends.
        tutorial(20, 0.5f);
        Host.Step();
        Assert.True(jogo.continuar);
        Assert.NotSame(arte("paineis", 4), painel.GetComponent<Image>().sprite);
        comer(21);
        Assert.Same(arte("paineis", 4), painel.GetComponent<Image>().sprite);
        Assert.False(zumbi.enabled);
        float x = zumbi.transform.position.x;
        // The condition never holds, so right stays held, yet the disabled zombie must not move.
        segurar(KeyCode.RightArrow, () => false);
        Assert.Equal(x, zumbi.transform.position.x);
    }

    [Fact]
    public void tutorialDepoisDaDerrotaMostraOPainelDeDerrota()
    {
        tutorial(20, 30);
        // With cronometro at 1, the defeat panel, paineis 3, is up within a second and the
        // zombie's script is off.
        fase.cronometro = 1;
        esperar(1);
        Assert.Same(arte("paineis", 3), painel.GetComponent<Image>().sprite);
        Assert.True(painel.activeSelf);
        Assert.False(zumbi.enabled);
    }

    /// <summary>
    /// Each Tap takes two frames, pressed and then released, so each press is one key-down; 21
    /// presses take 42 frames.
    /// </summary>
    void comer(int apertos)
    {
        for (int i = 0; i < apertos; i++)
        {
            Host.Tap(KeyCode.DownArrow);
        }
    }

    /// <summary>
    /// Per tipo: the starting pvs, the x reached after about a second of right (a speed in units a
    /// second, compared to one decimal), demolition and the clip prefix. tipo 3 alone has 3 pvs and
    /// demolition, and tipo 2 moves at 4.5.
    /// </summary>
    [Theory]
    [InlineData(0, 2, 2.5f, false, "zumbi")]
    [InlineData(1, 2, 2.5f, false, "zumbi2")]
    [InlineData(2, 2, 4.5f, false, "zumbi3")]
    [InlineData(3, 3, 2.5f, true, "zumbi4")]
    [InlineData(4, 2, 2.5f, false, "zumbi5")]
    public void cadaTipoDeZumbiTemPvsVelocidadeEAnimacoes(int tipo, int pvs, float mov, bool demolicao, string clipe)
    {
        // Set before nivel builds the level, so the zombie made there is of this kind.
        jogo.zombie = tipo;
        nivel("lvl2", () => { });
        Host.Step();
        Animator animador = zumbi.GetComponent<Animator>();
        Assert.Equal(pvs, zumbi.pvs);
        Assert.Equal(demolicao, zumbi.demolition);
        Assert.Equal(clipe + "idle", animador.currentState);

        Host.Press(KeyCode.RightArrow);
        esperar(1);
        Assert.Equal(clipe + "wc", animador.currentState);
        Host.Release(KeyCode.RightArrow);
        Host.Step();
        Assert.Equal(mov, zumbi.transform.position.x, 1);
        Assert.False(zumbi.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(clipe + "idle", animador.currentState);

        segurar(KeyCode.LeftArrow, () => zumbi.transform.position.x < 0);
        Assert.True(zumbi.GetComponent<SpriteRenderer>().flipX);
    }

    [Theory]
    [InlineData("sobrev1", false, false, "sobrev1death")]
    [InlineData("sobrev2", true, false, "sobrev2death")]
    [InlineData("sobrev3", false, true, "sobrev3death")]
    [InlineData("sobrev4", false, false, "sobrev4death")]
    public void zumbiAndaAteOSobreviventeEComeçaAComerComAsMortesDele(string nome, bool shotgun, bool sniper, string mortes)
    {
        nivel("lvl2", () =>
        {
            // visaoLayer -1, so this survivor does not shoot while the zombie walks up to it.
            pessoa p = exemplo.Sobrevivente(nome, 4, 0, false, -1);
            p.shotgun = shotgun;
            p.sniper = sniper;
        });
        GameObject vitima = GameObject.Find(nome);
        segurar(KeyCode.RightArrow, () => zumbi.comer);

        Assert.True(vitima == null);
        Assert.True(filho(zumbi, 1).activeSelf);
        Assert.Same(arte(mortes, 0), filho(zumbi, 1).GetComponent<SpriteRenderer>().sprite);
        Assert.Same(arte("zumbi1come", 0), zumbi.GetComponent<SpriteRenderer>().sprite);
        Assert.False(zumbi.GetComponent<Animator>().enabled);
        Assert.Equal("sobrevPain", zumbi.GetComponent<AudioSource>().played[0].name);
        // The zombie stays at x 3 while it eats. That fits two boxes one unit wide (exemplo gives
        // survivors size 1 by 2) meeting when their centres are 1 apart: 4 - 1 = 3.
        segurar(KeyCode.RightArrow, () => false);
        Assert.Equal(3, zumbi.transform.position.x, 1);
    }

    [Fact]
    public void vinteEUmApertosDeBaixoAcabamARefeicaoEOGordoGanhaUmPv()
    {
        // tipo 1 starts with 2 pvs in the kind theory, so the 3 asserted later is a pv gained from
        // the meal.
        jogo.zombie = 1;
        nivel("lvl2", () => exemplo.Sobrevivente("sobrev1", 0.5f, 0, false, -1));
        // After 20 presses the meal goes on, at frame 6 of zumbi2come with 6 bites played, and the
        // 21st press ends it.
        comer(20);
        Assert.True(zumbi.comer);
        Assert.Same(arte("zumbi2come", 6), zumbi.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(6, zumbi.GetComponent<AudioSource>().played.FindAll(c => c.name == "mordida").Count);
        comer(1);
        Assert.False(zumbi.comer);
        Assert.Equal(3, zumbi.pvs);
        Assert.False(filho(zumbi, 1).activeSelf);
        Assert.Equal("zumbi2idle", zumbi.GetComponent<Animator>().currentState);
    }

    [Fact]
    public void oEnterradoGanhaAsasDepoisDeComerEVoaComCimaEBaixo()
    {
        // After a meal tipo 4 has wings, no gravity and mov 4.5. About a second of up reaches y
        // 4.5, and holding down until y drops below 0 reads 0 to one decimal.
        jogo.zombie = 4;
        nivel("lvl2", () => exemplo.Sobrevivente("sobrev1", 0.5f, 0, false, -1));
        comer(21);
        Assert.True(zumbi.asas);
        Assert.Equal(0, zumbi.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(4.5f, zumbi.mov);
        Host.Press(KeyCode.UpArrow);
        esperar(1);
        Assert.Equal("zumbi5wings", zumbi.GetComponent<Animator>().currentState);
        Host.Release(KeyCode.UpArrow);
        Assert.Equal(4.5f, zumbi.transform.position.y, 1);
        segurar(KeyCode.DownArrow, () => zumbi.transform.position.y < 0);
        Assert.Equal(0, zumbi.transform.position.y, 1);
    }

    [Fact]
    public void paraCimaNaPortaAbertaEntraESaiComTodasAsPortas()
    {
        nivel("lvl2", () =>
        {
            // One door is at x 0 under the zombie and the other at x 9, out of reach, yet each tap
            // switches both doors' layers.
            objeto("portaAberta", "porta", 0, true);
            objeto("portaAberta", "porta", 9, true);
            zumbi.transform.position = new Vector3(0, 0, -1);
        });
        // One tap takes the zombie to depth 4 and layer 4, and a second tap returns it to -1 and
        // layer 0.
        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(4, zumbi.transform.position.z);
        Assert.Equal(4, zumbi.gameObject.layer);
        Assert.All(GameObject.FindGameObjectsWithTag("porta"), p => Assert.Equal(4, p.layer));

        Host.Tap(KeyCode.UpArrow);
        Assert.Equal(-1, zumbi.transform.position.z);
        Assert.Equal(0, zumbi.gameObject.layer);
        Assert.All(GameObject.FindGameObjectsWithTag("porta"), p => Assert.Equal(0, p.layer));
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(0, false)]
    public void soODemolidorQuebraPortaFechadaECaixa(int tipo, bool quebra)
    {
        // tipo 3 is the kind with demolition in the kind theory; tipo 0 has none.
        jogo.zombie = tipo;
        nivel("lvl2", () =>
        {
            objeto("portaFechada", "porta", 0, true);
            objeto("caixa", "quebravel", 3, false);
        });
        GameObject porta = GameObject.Find("portaFechada");
        Host.Tap(KeyCode.UpArrow);
        // Walking past x 3 meets the solid box. The demolisher renames the door portaAberta,
        // clears its sprite, removes the box and leaves Instantiate's (Clone) copies at x 0 and 3.
        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 3);

        Assert.Equal(quebra ? "portaAberta" : "portaFechada", porta.name);
        Assert.Equal(quebra, porta.GetComponent<SpriteRenderer>().sprite == null);
        Assert.Equal(quebra, GameObject.Find("caixa") == null);
        GameObject portaQuebrada = GameObject.Find("portaQb(Clone)"), caixaQuebrada = GameObject.Find("caixaQb(Clone)");
        Assert.Equal(quebra, portaQuebrada != null && caixaQuebrada != null);
        if (quebra)
        {
            Assert.Equal(0, portaQuebrada.transform.position.x);
            Assert.Equal(3, caixaQuebrada.transform.position.x);
            Assert.Equal(2, zumbi.GetComponent<AudioSource>().played.FindAll(c => c.name == "quebrar").Count);
        }
    }

    [Fact]
    public void aLuzTrazOZumbiParaZZeroESairDelaOLevaAMenosUm()
    {
        nivel("lvl2", () =>
        {
            // A light trigger at x 3. Boxes one unit wide overlap it while x is between 2 and 4,
            // so just past 2.1 the zombie is at depth 0, and just past 4.1 it is back at -1.
            objeto("luz", "luz", 3, true);
            zumbi.transform.position = new Vector3(0, 0, -1);
        });
        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 2.1f);
        Assert.Equal(0, zumbi.transform.position.z);
        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 4.1f);
        Assert.Equal(-1, zumbi.transform.position.z);
    }

    [Fact]
    public void semPvsOZumbiSomeMeioSegundoDepoisESoltaOsFilhos()
    {
        // A sniper facing the zombie deals 3 in the damage theory, so one frame takes 2 pvs to -1.
        nivel("lvl2", () => exemplo.Sobrevivente("sobrev1", 3, 0, true, 0).sniper = true);
        GameObject vitima = filho(zumbi, 1);
        Host.Step();
        Assert.Equal(-1, zumbi.pvs);
        // At 0.4 s the zombie still exists but has let go of its children, and by 0.6 s it is
        // gone. The host destroys an object's children with it, so child 1 survives only because
        // it was let go.
        esperar(0.4f);
        Assert.True(zumbi != null);
        Assert.Equal(0, zumbi.transform.childCount);
        esperar(0.2f);
        Assert.True(zumbi == null);
        Assert.True(vitima != null);
    }

    /// <summary>
    /// Pistol, shotgun and sniper deal 1, 2 and 3 from 2 starting pvs, show frame 0, 1 and 2 of
    /// sobrev123shoot and play exactly one sound.
    /// </summary>
    [Theory]
    [InlineData(false, false, 1, 0)]
    [InlineData(true, false, 2, 1)]
    [InlineData(false, true, 3, 2)]
    public void pessoaAtiraNoZumbiQueVeComODanoDaArma(bool shotgun, bool sniper, int dano, int pele)
    {
        nivel("lvl2", () =>
        {
            pessoa p = exemplo.Sobrevivente("sobrev1", 3, 0, true, 0);
            p.shotgun = shotgun;
            p.sniper = sniper;
        });
        Host.Step();
        GameObject atirador = GameObject.Find("sobrev1");
        Assert.Equal(2 - dano, zumbi.pvs);
        Assert.Same(arte("sobrev123shoot", pele), atirador.GetComponent<SpriteRenderer>().sprite);
        Assert.Single(atirador.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void pessoaRecarregaEntreOsTiros()
    {
        // The first shot takes 2 pvs to 1 in the first frame; the second lands between 1.5 and 1.7
        // s later, which bounds the reload.
        nivel("lvl2", () => exemplo.Sobrevivente("sobrev1", 3, 0, true, 0));
        Host.Step();
        esperar(1.5f);
        Assert.Equal(1, zumbi.pvs);
        esperar(0.2f);
        Assert.Equal(0, zumbi.pvs);
    }

    [Fact]
    public void pessoaNaoVeDeCostasNemEmOutraProfundidadeEViraComOTempo()
    {
        nivel("lvl2", () =>
        {
            // costas faces away from the zombie, and fundo faces it but sees depth -1. No damage
            // comes in 3 s; by 3.5 s costas has turned and shot once, and fundo never fires.
            exemplo.Sobrevivente("costas", 3, 0, false, 0);
            exemplo.Sobrevivente("fundo", -3, 0, false, -1);
        });
        esperar(3);
        Assert.Equal(2, zumbi.pvs);
        esperar(0.5f);
        Assert.Equal(1, zumbi.pvs);
        Assert.True(GameObject.Find("costas").GetComponent<SpriteRenderer>().flipX);
        Assert.Empty(GameObject.Find("fundo").GetComponent<AudioSource>().played);
    }

    [Fact]
    public void pessoa2AndaSeuTrechoViraEParaParaAtirar()
    {
        nivel("lvl2", () =>
        {
            // pessoa2 walks from 3 to about 9.2 in 4.1 s, roughly 1.5 units a second (6.2 / 4.1),
            // still facing right. It turns by 4.3 s and has shot by 5.8 s, then stands still with
            // its animator off.
            pessoa2 p = exemplo.Sobrevivente<pessoa2>("sobrev1", 3, 0, false);
            p.tudo = 3;
            p.tiro = new AudioClip("tiro");
        });
        Transform andarilho = GameObject.Find("sobrev1").transform;
        esperar(4.1f);
        Assert.Equal(9.2f, andarilho.position.x, 1);
        Assert.False(andarilho.GetComponent<SpriteRenderer>().flipX);
        esperar(0.2f);
        Assert.True(andarilho.GetComponent<SpriteRenderer>().flipX);

        esperar(1.5f);
        Assert.Equal(1, zumbi.pvs);
        float x = andarilho.position.x;
        esperar(0.5f);
        Assert.Equal(x, andarilho.position.x);
        Assert.False(andarilho.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void pessoa3MostraAArmaEVaiAtrasDoZumbiQueVe()
    {
        nivel("lvl2", () =>
        {
            // Well above the ground, where a ray that tilts with height would miss the zombie.
            zumbi.transform.position = new Vector3(0, 30, 0);
            // After 0.5 s the hunter is armed, shows only child 0 and has closed in from -3 to -2,
            // one unit in half a second.
            pessoa3 p = exemplo.Sobrevivente<pessoa3>("sobrev1", -3, 30, false);
            p.tudo = 3;
            for (int i = 0; i < 2; i++)
            {
                new GameObject("arma" + i).transform.SetParent(p.transform);
                filho(p, i).SetActive(false);
            }
        });
        esperar(0.5f);
        pessoa3 cacador = GameObject.Find("sobrev1").GetComponent<pessoa3>();
        Assert.True(cacador.armado);
        Assert.True(filho(cacador, 0).activeSelf);
        Assert.False(filho(cacador, 1).activeSelf);
        Assert.Equal(-2, cacador.transform.position.x, 1);
    }

    [Fact]
    public void pessoa4FogeDoZumbiQueVeEViraComOTempoQuandoNaoVe()
    {
        nivel("lvl2", () =>
        {
            // sobrev4 faces the zombie and flees, reaching x 4 in 0.5 s, facing right, in the run
            // state. vigia faces away: it has no sprite at first, shows idle frame 1 by 3.5 s and
            // never moves.
            exemplo.Sobrevivente<pessoa4>("sobrev4", 3, 0, true).tudo = 3;
            exemplo.Sobrevivente<pessoa4>("vigia", -10, 0, true).tudo = 3;
        });
        esperar(0.5f);
        Transform fujao = GameObject.Find("sobrev4").transform, vigia = GameObject.Find("vigia").transform;
        Assert.Equal(4, fujao.position.x, 1);
        Assert.False(fujao.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal("sobrev4run", fujao.GetComponent<Animator>().currentState);
        Assert.Null(vigia.GetComponent<SpriteRenderer>().sprite);
        esperar(3);
        Assert.Same(arte("sobrev4idle", 1), vigia.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(-10, vigia.position.x);
    }

    static MeshRenderer fundo(string nome, Vector3 escala)
    {
        GameObject o = new GameObject(nome);
        o.transform.position = new Vector3(0, 5, 3);
        o.transform.localScale = escala;
        return o.AddComponent<MeshRenderer>();
    }

    [Fact]
    public void fundosSeguemOZumbiComParalaxEOCeuSobeComOZumbiVoando()
    {
        // The city, scaled 2 wide, follows the zombie's x at y 5 with offset x / 2 / 2 (x 2.04
        // gives 0.51). The sky, scaled 2 high, rises with a flying zombie to y + 7 with offset y /
        // 2 / 2.
        MeshRenderer cidade = null, ceu = null;
        nivel("lvl2", () =>
        {
            (cidade = fundo("cidade", new Vector3(2, 1, 1))).gameObject.AddComponent<scrollUV>();
            (ceu = fundo("citysky", new Vector3(1, 2, 1))).gameObject.AddComponent<scrollUV>();
        });
        segurar(KeyCode.RightArrow, () => zumbi.transform.position.x > 2);
        float x = zumbi.transform.position.x;
        Assert.Equal(x, cidade.transform.position.x);
        Assert.Equal(5, cidade.transform.position.y);
        Assert.Equal(x / 2 / 2, cidade.material.mainTextureOffset.x, 4);
        Assert.Equal(5, ceu.transform.position.y);

        zumbi.asas = true;
        segurar(KeyCode.UpArrow, () => zumbi.transform.position.y > 2);
        float y = zumbi.transform.position.y;
        Assert.Equal(y + 7, ceu.transform.position.y, 4);
        Assert.Equal(y / 2 / 2, ceu.material.mainTextureOffset.y, 4);
        Assert.Equal(5, cidade.transform.position.y);
    }

    [Fact]
    public void tituloRolaATexturaPelaVelocidadeACadaQuadro()
    {
        MeshRenderer titulo = null;
        Host.sceneBuilder = c => (titulo = fundo("titulo", new Vector3(2, 1, 1))).gameObject.AddComponent<titleAnim>();
        carregar("inicial");
        Host.Steps(10);
        // 0.02 per frame for 10 frames, divided by the x scale of 2 and by 2 again: 0.2 / 4 =
        // 0.05.
        Assert.Equal(10 * 0.02f / 2 / 2, titulo.material.mainTextureOffset.x, 4);
    }

    [Theory]
    [InlineData(-1, 0)]
    [InlineData(4, 4)]
    public void tempestadeRelampejaACadaCincoSegundosPorUmSegundo(float z, float zNoRelampago)
    {
        // The sky's renderer is on the fifth of five children. No thunder comes by 4.4 s. By 4.6 s
        // the sky uses city_sky-storm2, one thunder has played and a zombie at -1 is pulled to
        // depth 0, while one at 4 stays. A second later both are back.
        MeshRenderer ceu = null;
        nivel("lvl12", () =>
        {
            GameObject tempo = new GameObject("tempestade");
            tempo.AddComponent<AudioSource>();
            for (int i = 0; i < 5; i++)
            {
                new GameObject("fundo" + i).transform.SetParent(tempo.transform);
            }
            ceu = filho(tempo.transform, 4).AddComponent<MeshRenderer>();
            tempo.AddComponent<tempestade>().thunder = new AudioClip("thunder");
            zumbi.transform.position = new Vector3(0, 0, z);
        });
        AudioSource trovao = GameObject.Find("tempestade").GetComponent<AudioSource>();
        esperar(4.4f);
        Assert.Empty(trovao.played);
        esperar(0.2f);
        Assert.Equal("city_sky-storm2", ceu.material.name);
        Assert.Single(trovao.played);
        Assert.Equal(zNoRelampago, zumbi.transform.position.z);
        esperar(1);
        Assert.Equal("city_sky-storm", ceu.material.name);
        Assert.Equal(z, zumbi.transform.position.z);
    }
}
