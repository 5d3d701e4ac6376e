using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1 to 7 of the menus and the round, through the scripts as the game joins them.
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

        carregar("inicial");
        Host.Tap(KeyCode.Escape);
        Assert.True(Host.quitAsked);
    }
}
