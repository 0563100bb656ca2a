// The game, scene "Game", played with keys, axes, clicks and a place for the player.
using System.Linq;
using UnityEngine;
using Xunit;

public class JuegoTests : Partida
{
    /// <summary>
    /// adelante is the local +Z axis and arriba the local +Y axis; Mira compares both so that a
    /// full orientation is pinned down.
    /// </summary>
    static readonly Vector3 adelante = new Vector3(0, 0, 1), arriba = new Vector3(0, 1, 0);

    /// <summary>
    /// The base constructor loads scene "Game" and zeroes both axes before any test step runs.
    /// </summary>
    public JuegoTests() : base("Game")
    {
    }

    /// <summary>
    /// E closes the instructions panel, and the one extra frame lets Mover turn back on, as the
    /// last test shows, so movement tests must call this first.
    /// </summary>
    void CerrarInstrucciones() => Do("key e", "frames 1");
    static Vector3 Posicion(GameObject objeto) => objeto.transform.position;
    static Vector3 HaciaElJugador(GameObject objeto) => (Posicion(Jugador) - Posicion(objeto)).normalized;
    static void Colocar(Vector3 lugar) => Jugador.transform.position = lugar;

    /// <summary>
    /// Checking forward alone would leave any roll about that axis unchecked, so the up axis is
    /// compared too.
    /// </summary>
    void Mira(float x, float y, float z)
    {
        Cerca(Quaternion.Euler(x, y, z) * adelante, Jugador.transform.rotation * adelante);
        Cerca(Quaternion.Euler(x, y, z) * arriba, Jugador.transform.rotation * arriba);
    }

    // A civil not yet converted, at least `lejos` from the player and the other civils; O spawns more
    // until one is.
    GameObject Libre(float lejos)
    {
        // Civiles is read again on each pass, so a civil spawned by "key o" is considered on the
        // next pass.
        while (true)
        {
            // The civil must not be following, must be farther than lejos from the player, and
            // must be farther than lejos from every other civil; the otro == c case is skipped
            // because its own distance is zero.
            GameObject civil = Civiles.FirstOrDefault(c => !Sigue(c) && Vector3.Distance(Posicion(c), Posicion(Jugador)) > lejos
                && Civiles.All(otro => otro == c || Vector3.Distance(Posicion(c), Posicion(otro)) > lejos));
            if (civil != null)
            {
                return civil;
            }
            Do("key o");
        }
    }

    [Fact]
    public void LosEjesMuevenAlJugadorYFijanUnaDeOchoDirecciones()
    {
        CerrarInstrucciones();
        Vector3 inicio = Posicion(Jugador);
        // Ten frames of Horizontal 1 move the player 2 units along +x, which is 0.2 units per
        // frame.
        Do("axis Horizontal 1", "frames 10");
        Cerca(inicio + new Vector3(2, 0, 0), Posicion(Jugador));
        Mira(-90, 0, 90);
        // Horizontal stays at 1, so the motion is diagonal: the 2 units go along the diagonal,
        // 2/√2 ≈ 1.4142 on each axis, and the speed is the same as when moving straight.
        Do("axis Vertical -1", "frames 10");
        Cerca(inicio + new Vector3(2 + 1.4142f, 0, -1.4142f), Posicion(Jugador));
        Mira(-90, 0, 135);
        // With both axes released for 5 frames, the position and the 135 degree heading stay put,
        // so the last of the eight directions is kept.
        Do("axis Horizontal 0", "axis Vertical 0", "frames 5");
        Cerca(inicio + new Vector3(2 + 1.4142f, 0, -1.4142f), Posicion(Jugador));
        Mira(-90, 0, 135);
    }

    [Fact]
    public void LaCamaraSigueAlJugadorConSuDistanciaInicial()
    {
        Transform camara = Find("Main Camera").transform;
        // The offset is taken before any movement; the camera must keep this starting distance.
        Vector3 distancia = camara.position - Posicion(Jugador);
        CerrarInstrucciones();
        Do("axis Horizontal 1", "frames 20", "axis Horizontal 0");
        // After 20 frames of movement the camera trails the offset by more than 1 unit, so it
        // follows with a lag. The 150 frames after that let it settle within 0.01.
        Assert.True(Vector3.Distance(Posicion(Jugador) + distancia, camara.position) > 1);
        Do("frames 150");
        Cerca(Posicion(Jugador) + distancia, camara.position);
    }

    [Fact]
    public void UnCivilDeambulaYSeDetieneMirandoAlJugadorCercano()
    {
        // One frame lets the initial civils appear before Libre searches them.
        Do("frames 1");
        GameObject civil = Libre(15);
        Vector3 antes = Posicion(civil);
        Do("frames 1");
        Assert.NotEqual(antes, Posicion(civil));
        // A player 6 units away along +x is close enough for the civil to stop. The civil gets one
        // frame to react before its position is sampled.
        Colocar(Posicion(civil) + new Vector3(6, 0, 0));
        Do("frames 1");
        antes = Posicion(civil);
        Do("frames 5");
        Assert.Equal(antes, Posicion(civil));
        // The civil's local -Y axis, not its forward axis, has to point at the player.
        Cerca(HaciaElJugador(civil), civil.transform.rotation * new Vector3(0, -1, 0));
    }

    [Fact]
    public void CadaCivilTieneTendenciaDeUnoATres()
    {
        // O adds one civil to the initial three, which gives the count of more than 3.
        Do("frames 1", "key o", "frames 1");
        Assert.True(Civiles.Count > 3);
        // InRange is inclusive, so 1, 2 and 3 all pass.
        Assert.All(Civiles, c => Assert.InRange(c.GetComponent<CaracterCivil>().tendencia, 1, 3));
    }

    [Fact]
    public void EHablaYRConvierteAUnSoloCivilQueLuegoSigueAlJugador()
    {
        CerrarInstrucciones();
        GameObject civil = Libre(8);
        // Two units away is inside the talk range, so the E prompt shows after one frame.
        Colocar(Posicion(civil) + new Vector3(2, 0, 0));
        Do("frames 1");
        Assert.Equal(new[] { "Presione E para hablar" }, Engine.Boxes);
        // A police unit in the talk range leaves the civil as the one talked to.
        GameObject.FindGameObjectWithTag("Enemy").transform.position = Posicion(Jugador) + new Vector3(0, 0, 2);
        Do("key e");
        Assert.Equal(new[] { "Presione R para convertir" }, Engine.Boxes);
        // R is pressed twice but the count reaches only 1, and the next E clears every box.
        Do("key r", "key r", "key e");
        Assert.Equal("Seguidores 1", Texto("Seguidores"));
        Assert.Empty(Engine.Boxes);
        Assert.True(Sigue(civil));
        // After the player jumps 30 units away, the civil must close to within 10 units within 150
        // frames.
        Colocar(Posicion(Jugador) + new Vector3(30, 0, 0));
        Do("frames 150");
        Assert.True(Vector3.Distance(Posicion(civil), Posicion(Jugador)) < 10);
    }

    [Fact]
    public void CincoSeguidoresHacenHuirALaPolicia()
    {
        CerrarInstrucciones();
        // The police units are found once, and their starting positions are compared in every
        // round.
        GameObject[] policias = GameObject.FindGameObjectsWithTag("Enemy");
        Vector3[] antes = policias.Select(Posicion).ToArray();
        for (int n = 1; n <= 5; n++)
        {
            // Before each new conversion the units are still in place, so fewer than five
            // followers leave them where they are.
            Assert.Equal(antes, policias.Select(Posicion));
            // The player stands on the civil itself, so E and R convert it without any frame
            // passing.
            Colocar(Posicion(Libre(15)));
            Do("key e", "key r");
            Assert.Equal("Seguidores " + n, Texto("Seguidores"));
        }
        Assert.Equal(5, Civiles.Count(Sigue));
        Do("frames 1000");
        // Zip pairs each unit's start position with its current one, and every unit must have
        // moved.
        Assert.All(antes.Zip(policias.Select(Posicion)), par => Assert.NotEqual(par.First, par.Second));
        // Each unit's two colliders (radius 1 and 0.5) touch the zone (radius 15) on their own.
        Vector3 zona = Posicion(Find("ZonaPolicias"));
        // A collider of radius r touches the zone when its centre is closer than 15 + r, which
        // gives 16 and 15.5. A unit at distance 15.8 adds 1 touch and a unit deep inside adds 2.
        // Integer halving then turns 2 touches into 1 unit and a lone touch into 0.
        int roces = policias.Sum(p => new[] { 16f, 15.5f }.Count(r => Vector3.Distance(Posicion(p), zona) < r));
        // One frame lets the count text catch up with the new positions.
        Do("frames 1");
        Assert.Equal("Cantidad de Policias " + roces / 2, Texto("TextoPolicias"));
    }

    [Fact]
    public void LaPoliciaMiraAlJugador()
    {
        Do("frames 1");
        Colocar(new Vector3(30, 2, 40));
        Do("frames 1");
        Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), p => Cerca(HaciaElJugador(p), p.transform.rotation * adelante));
    }

    [Fact]
    public void LaZonaCuentaLosPoliciasDentro()
    {
        Do("frames 1");
        // Three units start inside the zone.
        Assert.Equal("Cantidad de Policias 3", Texto("TextoPolicias"));
    }

    [Fact]
    public void ElRelojMuestraMinutosYSegundos()
    {
        Do("frames 1");
        Assert.Equal("0:0.00", Texto("Tiempo"));
        // 3250 frames give 65 seconds, which is 0.02 s per frame. Seconds are not zero-padded and
        // keep two decimals, so the text reads "1:5.00".
        Do("frames 3250");
        Assert.Equal("1:5.00", Texto("Tiempo"));
    }

    [Fact]
    public void ElSpawnerCreaUnLoteInicialMasConElTiempoHastaSuTopeYUnoConO()
    {
        Do("frames 1");
        Assert.Equal(3, Civiles.Count);
        Do("key o");
        Assert.Equal(4, Civiles.Count);
        // Nothing is added in the 248 frames after O; the timed spawn arrives on the next frame.
        Do("frames 248");
        Assert.Equal(4, Civiles.Count);
        Do("frames 1");
        Assert.Equal(5, Civiles.Count);
        Do("frames 5000");
        // The count levels off at 16, including the civil added by O.
        Assert.Equal(16, Civiles.Count);
    }

    [Fact]
    public void UnClicEnUnCivilLoConvierte()
    {
        Do("frames 1");
        GameObject civil = Libre(15);
        Colocar(Posicion(civil) + new Vector3(-6, 0, 3));
        // The 150 frames let the camera settle. A click at the screen centre (400, 300), where the
        // player is, converts no one.
        Do("frames 150", "click 400 300");
        Assert.False(Sigue(civil));
        // One world unit maps to 19.985 pixels, world x to screen x and world z to screen y. An
        // offset of (6, 0, -3) would give a click near (519.9, 240).
        Vector3 pixeles = (Posicion(civil) - Posicion(Jugador)) * 19.985f;
        Do($"click {400 + pixeles.x} {300 + pixeles.z}");
        Assert.True(Sigue(civil));
    }

    [Fact]
    public void FOcultaYMuestraElCanvasDePausa()
    {
        Do("frames 1");
        GameObject canvas = Find("PauseCanvas");
        // The canvas starts shown; the first F hides it and the second shows it again.
        Do("key f");
        Assert.False(canvas.activeSelf);
        Do("key f");
        Assert.True(canvas.activeSelf);
    }

    [Fact]
    public void ElMenuDePausaAnimaYSusBotonesFuncionan()
    {
        ControllerPause pausa = Find("Pausa").GetComponent<ControllerPause>();
        // After 30 frames the megaphone has turned 85 degrees about Z and the pause menu stands at
        // height 85.
        Do("frames 30");
        Cerca(Quaternion.Euler(0, 0, 85) * arriba, pausa.Megafono.transform.rotation * arriba);
        Cerca(new Vector3(0, 85, 0), Posicion(pausa.PauseMenu));
        Do("button ConfigButton");
        Assert.True(pausa.ConfigMenu.activeSelf && !pausa.PauseMenu.activeSelf);
        Do("button BackButton");
        Assert.True(!pausa.ConfigMenu.activeSelf && pausa.PauseMenu.activeSelf);
        Do("button UnpauseButton");
        Assert.False(pausa.PauseCanvas.activeSelf);
        // Unpause hid the canvas, so F shows it again before MainMenuButton is pressed, and that
        // press loads "Main".
        Do("key f", "button MainMenuButton");
        Assert.Equal("Main", Engine.SceneName);
    }

    [Fact]
    public void ElPanelDeInstruccionesSeCierraConEYLiberaAlJugador()
    {
        GameObject panel = Find("Instrucciones");
        // While the panel is open, the axis does nothing: after 5 frames the player is still at
        // its start, (0, 2, 0).
        Do("axis Horizontal 1", "frames 5");
        Cerca(new Vector3(0, 2, 0), Posicion(Jugador));
        Do("key e");
        Assert.False(panel.activeSelf);
        // Right after E the CharacterController is on but Mover stays off until the next frame.
        // Horizontal is still 1, so 5 more frames carry x past 0.5.
        Assert.True(Jugador.GetComponent<CharacterController>().enabled);
        Assert.False(Jugador.GetComponent<Mover>().enabled);
        Do("frames 1");
        Assert.True(Jugador.GetComponent<Mover>().enabled);
        Do("frames 5");
        Assert.True(Posicion(Jugador).x > 0.5f);
    }
}
