/*
 * Exercises the game's menus and the end of a round end to end. The base constructor resets
 * everything, and carregar loads a scene whose objects come from Host.sceneBuilder: the level map,
 * the zombie menu, or a level built through nivel. Fields on the persistent controller jogo are
 * set before a load so the scene's scripts read them. Keys, clicks and frames are then fed in, and
 * the test checks the active scene name and the controller's fields. mapaDeEstrelas and
 * menuDeZumbis build the object trees that atualizaStars, clicaLvl, useZombie and selectZombie
 * work on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menus and the round, through the scripts as the game joins them.
/// </summary>
public class menus : teste
{
    [Fact]
    public void tituloReturnAbreOMapaEEscapePedeParaSair()
    {
        carregar("inicial");
        Host.Tap(KeyCode.Return);
        Assert.Equal("menuStars", cena);
        Assert.False(Host.quitAsked);

        // Return already left the title, so it is loaded again before Escape is tried there.
        carregar("inicial");
        Host.Tap(KeyCode.Escape);
        Assert.True(Host.quitAsked);
    }

    [Fact]
    public void sairComEscapeEMZeraOZumbiEUmSegundoControladorSeDestroi()
    {
        controleDoJogo copia = null;
        // A second controller is made each time "inicial" loads, so the test can see that the
        // first one keeps its place and the newcomer removes itself.
        Host.sceneBuilder = c =>
        {
            if (c.name == "inicial")
            {
                copia = exemplo.Controlador();
            }
        };
        carregar("lvl4");
        jogo.zombie = 3;
        jogo.tutorial = true;
        Host.Tap(KeyCode.Escape);
        Assert.Equal("inicial", cena);
        Assert.Equal(0, jogo.zombie);
        Assert.False(jogo.tutorial);
        Assert.False(Host.quitAsked);
        // Unity's == reports a destroyed object as null; copia was set when "inicial" loaded, so
        // this shows the second controller was destroyed.
        Assert.True(copia == null);
        Assert.Same(jogo, controleDoJogo.controlador);

        // From the title reached by Escape, M is expected to clear the zombie choice and the
        // tutorial flag in the same way while opening the map.
        jogo.zombie = 2;
        jogo.tutorial = true;
        Host.Tap(KeyCode.M);
        Assert.Equal("menuStars", cena);
        Assert.Equal(0, jogo.zombie);
        Assert.False(jogo.tutorial);
        // The controller must survive the scene change still active, since all later menus read
        // it.
        Assert.True(jogo.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Builds twelve level buttons lvl1 to lvl12 under "mapa", each with a star child set to sprite
    /// 0; atualizaStars is added after the buttons exist.
    /// </summary>
    static void mapaDeEstrelas()
    {
        GameObject mapa = new GameObject("mapa");
        for (int k = 0; k < 12; k++)
        {
            GameObject botao = new GameObject("lvl" + (k + 1));
            botao.transform.SetParent(mapa.transform);
            botao.AddComponent<BoxCollider2D>();
            botao.AddComponent<clicaLvl>();
            // Only lvl1 starts active, so any other active button was switched on by atualizaStars
            // from the unlock flags.
            botao.SetActive(k == 0);
            GameObject estrelas = new GameObject("estrelas" + (k + 1));
            estrelas.transform.SetParent(botao.transform);
            estrelas.AddComponent<SpriteRenderer>().sprite = arte("estrelas", 0);
        }
        mapa.AddComponent<atualizaStars>();
    }

    [Fact]
    public void mapaMostraOsNiveisDestravadosComSuasEstrelas()
    {
        jogo.lvl2trava = jogo.lvl3trava = false;
        jogo.estrelaslvl02 = 3;
        jogo.estrelaslvl03 = 1;
        Host.sceneBuilder = c => mapaDeEstrelas();
        carregar("menuStars");
        // One more frame after the load lets the map's script run before the buttons are read.
        Host.Step();
        GameObject mapa = GameObject.Find("mapa");

        // Child index k is level k+1: indices 1 and 2 are the unlocked lvl2 and lvl3, and index 3
        // (lvl4) must stay hidden.
        Assert.True(filho(mapa.transform, 1).activeSelf);
        Assert.True(filho(mapa.transform, 2).activeSelf);
        Assert.False(filho(mapa.transform, 3).activeSelf);
        Assert.Same(arte("estrelas", 3), GameObject.Find("estrelas2").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(arte("estrelas", 1), GameObject.Find("estrelas3").GetComponent<SpriteRenderer>().sprite);
        Assert.Same(arte("estrelas", 0), GameObject.Find("estrelas1").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void cliqueNoBotaoDeUmNivelCarregaEsseNivel()
    {
        jogo.lvl3trava = false;
        Host.sceneBuilder = c =>
        {
            if (c.name == "menuStars")
            {
                mapaDeEstrelas();
            }
        };
        carregar("menuStars");
        Host.Step();
        // The click only reaches clicaLvl because lvl3 was switched on by the unlock flag; the
        // Step lets the requested load happen.
        Host.Click(GameObject.Find("lvl3"));
        Host.Step();
        Assert.Equal("lvl3", cena);
    }

    Text texto(int indice)
    {
        // Reads the Text on the level UI's child at that index.
        return filho(fase, indice).GetComponent<Text>();
    }

    [Fact]
    public void rodadaMostraTempoSobreviventesEPvs()
    {
        nivel("lvl2", () =>
        {
            exemplo.Sobrevivente("sobrev1", 10, 0, false, -1);
            exemplo.Sobrevivente("sobrev2", 20, 0, false, -1);
        });
        esperar(2);
        // After 2 seconds, 120 frames, the clock reads 60 - 2 = 58.
        Assert.Equal("58 sec", texto(1).text);
        Assert.Equal("2", texto(3).text);
        Assert.Equal("2", texto(5).text);
    }

    // One survivor stands on the zombie and is eaten at once; the rest stay far off, blind to it,
    // until the one second of the clock runs out.
    [Theory]
    [InlineData(1, 3)]
    [InlineData(3, 2)]
    [InlineData(4, 1)]
    public void rodadaGanhaEstrelasPelosQueSobraramEDestravaOProximo(int sobreviventes, int estrelas)
    {
        nivel("lvl5", () =>
        {
            fase.cronometro = 1;
            for (int i = 0; i < sobreviventes; i++)
            {
                // Survivor 0 stands at x 0.5 and is eaten; the others stand at 21, 22 and so on.
                // One survivor leaves 0 alive for 3 stars, three leave 2 for 2 stars, four leave 3
                // for 1 star.
                exemplo.Sobrevivente("sobrev" + i, i == 0 ? 0.5f : 20 + i, 0, false, -1);
            }
        });
        esperar(1);

        Assert.True(jogo.continuar);
        Assert.Equal(estrelas, jogo.estrelaslvl05);
        Assert.Equal(estrelas, jogo.estrelasTemp);
        // Winning lvl5 unlocks only lvl6; lvl7 stays locked.
        Assert.False(jogo.lvl6trava);
        Assert.True(jogo.lvl7trava);
        Assert.True(filho(fase, 6).activeSelf);
        Assert.Same(arte("estrelas", estrelas), filho(fase, 6).GetComponent<Image>().sprite);
        // Comparing with a one-element array also checks that the victory sound played exactly
        // once.
        Assert.Equal(new[] { fase.vitoria }, fase.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void rodadaSemNinguemComidoNoFimDoTempoEhDerrotaEEspacoVoltaAoMapa()
    {
        nivel("lvl5", () =>
        {
            fase.cronometro = 1;
            // At x 10 the survivor is never reached, so the clock running out with nobody eaten
            // counts as a loss.
            exemplo.Sobrevivente("sobrev1", 10, 0, false, -1);
        });
        esperar(1);

        Assert.True(jogo.naoContinuar);
        Assert.False(jogo.continuar);
        Assert.True(filho(fase, 7).activeSelf);
        Assert.Equal(new[] { fase.derrota }, fase.GetComponent<AudioSource>().played);
        // A loss must not unlock the next level.
        Assert.True(jogo.lvl6trava);

        Host.Tap(KeyCode.Space);
        Assert.Equal("menuStars", cena);
    }

    [Fact]
    public void rodadaSemOJogadorMostraOPainelDeMorteETocaADerrotaUmaVez()
    {
        // The sniper survivor removes the zombie, so the round is lost by losing the player rather
        // than by the clock.
        nivel("lvl5", () => exemplo.Sobrevivente("sobrev1", 3, 0, true, 0).sniper = true);
        esperar(2);

        Assert.True(zumbi == null);
        Assert.True(jogo.naoContinuar);
        Assert.True(filho(fase, 7).activeSelf);
        Assert.Same(arte("paineis", 10), filho(fase, 7).GetComponent<Image>().sprite);
        // Two seconds pass after the zombie is gone, yet the defeat sound is expected only once.
        Assert.Equal(new[] { fase.derrota }, fase.GetComponent<AudioSource>().played);
    }

    void vencer(string nome)
    {
        // The lone survivor at x 0.5 is eaten within two frames, and the win is expected without
        // waiting for the clock.
        nivel(nome, () => exemplo.Sobrevivente("sobrev1", 0.5f, 0, false, -1));
        Host.Steps(2);
        Assert.True(jogo.continuar);
    }

    [Fact]
    public void depoisDaRodadaRRecarregaOMesmoNivel()
    {
        int cargas = 0;
        // cargas counts how often the level is built, so a second build proves that R really
        // reloaded it.
        nivel("lvl4", () => cargas++);
        esperar(1);
        Host.Tap(KeyCode.R);
        Assert.Equal("lvl4", cena);
        Assert.Equal(2, cargas);
        Assert.True(Time.timeSinceLevelLoad < 0.1f);
    }

    [Fact]
    public void depoisDeVencerEspacoLevaAoMenuDeZumbisComOProximoNivel()
    {
        vencer("lvl2");
        Host.Tap(KeyCode.Space);
        Assert.Equal("zombieMenu", cena);
        // lvlTemp holds the next level's number plus two: lvl3 gives 5, and in the zombie menu a
        // value of 6 leads to lvl4.
        Assert.Equal(5, jogo.lvlTemp);
    }

    [Fact]
    public void comTodasAs36EstrelasOProximoEhOFinal()
    {
        // Eleven levels at 3 stars make 33, and winning lvl12 with nobody left adds 3, for 36.
        jogo.estrelaslvl01 = jogo.estrelaslvl02 = jogo.estrelaslvl03 = jogo.estrelaslvl04 = jogo.estrelaslvl05 = jogo.estrelaslvl06 = 3;
        jogo.estrelaslvl07 = jogo.estrelaslvl08 = jogo.estrelaslvl09 = jogo.estrelaslvl10 = jogo.estrelaslvl11 = 3;
        vencer("lvl12");
        Host.Tap(KeyCode.Space);
        Assert.Equal(36, jogo.estrelasTotal);
        Assert.Equal(15, jogo.lvlTemp);
        Assert.Equal("zombieMenu", cena);
    }

    [Fact]
    public void depoisDoTutorialEspacoCarregaOProximoNivelDireto()
    {
        vencer("lvl1");
        // The flag is set after the win so that Space takes the tutorial path straight to lvl2
        // instead of the zombie menu.
        jogo.tutorial = true;
        Host.Tap(KeyCode.Space);
        Assert.Equal("lvl2", cena);
        Assert.False(jogo.tutorial);
    }

    static void menuDeZumbis()
    {
        foreach (string nome in new[] { "corpse", "fat", "runner", "demolisher", "buried" })
        {
            GameObject z = new GameObject(nome);
            // Only corpse starts clickable, so any other enabled collider shows that selectZombie
            // unlocked it.
            z.AddComponent<BoxCollider2D>().enabled = nome == "corpse";
            z.AddComponent<useZombie>();
        }
        GameObject menu = new GameObject("menu");
        menu.AddComponent<SpriteRenderer>();
        menu.AddComponent<selectZombie>();
    }

    [Fact]
    public void duasEstrelasDestravamFatERunnerEUmCliqueEscolheOZumbi()
    {
        jogo.estrelasTemp = 2;
        jogo.lvlTemp = 6;
        Host.sceneBuilder = c =>
        {
            if (c.name == "zombieMenu")
            {
                menuDeZumbis();
            }
        };
        carregar("zombieMenu");
        Host.Step();
        Assert.Same(arte("zombiesMenu", 1), GameObject.Find("menu").GetComponent<SpriteRenderer>().sprite);

        // Demolisher needs more than 2 stars; its collider stays off, so the click changes neither
        // the scene nor the zombie.
        Host.Click(GameObject.Find("demolisher"));
        Host.Step();
        Assert.Equal("zombieMenu", cena);
        Assert.Equal(0, jogo.zombie);

        Host.Click(GameObject.Find("fat"));
        Host.Step();
        Assert.Equal(1, jogo.zombie);
        // Fat sets zombie 1, and lvlTemp 6 loads lvl4.
        Assert.Equal("lvl4", cena);
    }

    [Theory]
    [InlineData(1, 0, "corpse")]
    [InlineData(3, 2, "corpse,fat,runner,demolisher,buried")]
    public void estrelasDaRodadaEscolhemAArteEOsZumbisDestravados(int estrelas, int arteMenu, string destravados)
    {
        jogo.estrelasTemp = estrelas;
        Host.sceneBuilder = c => menuDeZumbis();
        carregar("zombieMenu");
        Host.Step();
        // The menu art index is the stars minus one: 1 star gives 0, 2 gives 1 and 3 gives 2.
        Assert.Same(arte("zombiesMenu", arteMenu), GameObject.Find("menu").GetComponent<SpriteRenderer>().sprite);
        foreach (string nome in new[] { "corpse", "fat", "runner", "demolisher", "buried" })
        {
            // Each zombie's collider must be on exactly when its name is in the expected list.
            Assert.Equal(destravados.Split(',').Contains(nome), GameObject.Find(nome).GetComponent<Collider2D>().enabled);
        }
    }
}
