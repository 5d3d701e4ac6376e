using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the stand-in engine afresh with the game's controller, kept across loads; a
/// level is made by the example's pieces once it loads: the UI, the zombie at the origin and what
/// the test adds.
/// </summary>
public abstract class teste
{
    protected controleDoJogo jogo;
    protected controleDaFase fase;
    protected jogador zumbi;

    protected teste()
    {
        Host.Reset();
        Host.sceneBuilder = null;
        controleDoJogo.controlador = null;
        jogo = exemplo.Controlador();
    }

    protected static string cena
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static void carregar(string nome)
    {
        SceneManager.LoadScene(nome);
        Host.Step();
    }

    protected void nivel(string nome, Action objetos)
    {
        Host.sceneBuilder = c =>
        {
            if (c.name.StartsWith("lvl"))
            {
                fase = exemplo.Fase();
                zumbi = exemplo.Jogador(0, 0, 0);
                objetos();
            }
        };
        carregar(nome);
    }

    /// <summary>
    /// Holds the key until the condition holds, ten seconds at most, then releases it.
    /// </summary>
    protected static void segurar(KeyCode tecla, Func<bool> ate)
    {
        Host.Press(tecla);
        for (int i = 0; i < 600 && !ate(); i++)
        {
            Host.Step();
        }
        Host.Release(tecla);
        Host.Step();
    }

    protected static void esperar(float segundos)
    {
        Host.Steps(Mathf.RoundToInt(segundos * 60));
    }

    protected static Sprite arte(string pasta, int indice)
    {
        return Resources.LoadAll<Sprite>(pasta)[indice];
    }

    protected static GameObject filho(Component o, int indice)
    {
        return o.transform.GetChild(indice).gameObject;
    }
}
