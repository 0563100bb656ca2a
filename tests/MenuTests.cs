// The main menu, scene "Main".
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Partida
{
    /// <summary>
    /// The menu component is looked up once, after the base constructor has loaded "Main".
    /// </summary>
    readonly Main menu;

    public MenuTests() : base("Main")
    {
        menu = Find("Menu").GetComponent<Main>();
    }

    /// <summary>
    /// The logo's local X axis in world space points near world Y while the logo is turned, and at
    /// world X once it is upright.
    /// </summary>
    Vector3 EjeDelLogo => menu.PanelLogo.transform.rotation * new Vector3(1, 0, 0);
    /// <summary>
    /// The active flags of Play, Config and Exit, in that order, read again on each access.
    /// </summary>
    bool[] Botones => new[] { menu.PlayButton, menu.ConfigButton, menu.ExitButton }.Select(b => b.activeSelf).ToArray();

    [Fact]
    public void LaIntroEnderezaElLogoYMuestraLosBotonesUnoTrasOtro()
    {
        Do("frames 1");
        Assert.True(EjeDelLogo.y > 0.9f, "the logo starts turned by about 90 degrees");
        // Each entry holds the first frame its button was seen active; 0 means not seen yet.
        int[] aparece = new int[3];
        for (int frame = 2; frame <= 80; frame++)
        {
            Do("frames 1");
            for (int i = 0; i < 3; i++)
            {
                if (Botones[i] && aparece[i] == 0)
                {
                    aparece[i] = frame;
                    // A button may only appear once the logo is already upright.
                    Cerca(new Vector3(1, 0, 0), EjeDelLogo);
                }
            }
        }
        // All three buttons must appear within 80 frames, strictly one after another.
        Assert.True(0 < aparece[0] && aparece[0] < aparece[1] && aparece[1] < aparece[2], string.Join(",", aparece));
    }

    [Fact]
    public void ConfigDesplazaLosPanelesYBackLosDevuelve()
    {
        // 80 frames finish the intro. Config then slides the button panel to x 84 and the config
        // page to the origin within 40 frames.
        Do("frames 80", "button ConfigButton", "frames 40");
        Cerca(new Vector3(84, 0, 0), menu.PanelButtons.transform.position);
        Cerca(Vector3.zero, menu.ConfigPagePanel.transform.position);
        Do("button BackButton", "frames 40");
        Cerca(Vector3.zero, menu.PanelButtons.transform.position);
        // Back reverses the slide and parks the config page at x 66.
        Cerca(new Vector3(66, 0, 0), menu.ConfigPagePanel.transform.position);
    }

    [Fact]
    public void ExitMuestraElDialogoYNoLoCierra()
    {
        Do("frames 80", "button ExitButton", "frames 40");
        // Exit hides all three buttons and turns the logo back.
        Assert.Equal(new[] { false, false, false }, Botones);
        Cerca(new Vector3(0, 1, 0), EjeDelLogo);
        Cerca(Vector3.zero, menu.QuitPanel.transform.position);
        Do("button NoButton", "frames 40");
        // No slides the quit panel down to y -88 and brings the buttons back.
        Cerca(new Vector3(0, -88, 0), menu.QuitPanel.transform.position);
        Assert.Equal(new[] { true, true, true }, Botones);
    }

    [Fact]
    public void YesTerminaElPrograma()
    {
        // The whole script goes through Commands.Run. The test expects the trailing show to write
        // nothing once Yes has been pressed.
        Commands.Run(new StringReader("frames 80\nbutton ExitButton\nframes 40\nbutton YesButton\nshow\n"), salida);
        Assert.Equal("", salida.ToString());
    }

    [Fact]
    public void PlayCargaElJuego()
    {
        Do("frames 80", "button PlayButton");
        Assert.Equal("Game", Engine.SceneName);
        // Jugador is looked up in the newly loaded scene.
        Assert.NotNull(Jugador);
    }
}
