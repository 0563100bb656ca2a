// The two scenes, made in code with the objects, components and fields that the Unity editor would wire.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Main", BuildMain);
        Engine.AddScene("Game", BuildGame);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject MakeButton(string name, GameObject parent, bool active = true)
    {
        GameObject button = Make(name, parent);
        button.AddComponent<Button>();
        button.SetActive(active);
        return button;
    }

    static void AddCollider(GameObject gameObject, float radius, bool isTrigger)
    {
        Collider collider = gameObject.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
    }

    static void BuildMain()
    {
        Main main = Make("Menu").AddComponent<Main>();
        main.MainMenu = Make("MainMenu");
        main.PanelLogo = Make("PanelLogo", main.MainMenu, 0, 150);
        main.PanelButtons = Make("PanelButtons", main.MainMenu);
        main.PlayButton = MakeButton("PlayButton", main.PanelButtons, false);
        main.ConfigButton = MakeButton("ConfigButton", main.PanelButtons, false);
        main.ExitButton = MakeButton("ExitButton", main.PanelButtons, false);
        main.ConfigPagePanel = Make("ConfigPagePanel", main.MainMenu, 66);
        main.BackButton = MakeButton("BackButton", main.ConfigPagePanel);
        main.QuitPanel = Make("QuitPanel", main.MainMenu, 0, -88);
        main.YesButton = MakeButton("YesButton", main.QuitPanel);
        main.NoButton = MakeButton("NoButton", main.QuitPanel);
    }

    static void BuildGame()
    {
        GameObject player = Make("Player", null, 0, 2, 0);
        player.tag = "Player";
        player.AddComponent<Mover>().enabled = false;
        player.AddComponent<CharacterController>().enabled = false;
        player.AddComponent<Hablar>().textCantidad = Make("Seguidores").AddComponent<Text>();
        AddCollider(player, 3, true);

        // Straight above the player, so a screen point maps linearly to the ground.
        GameObject camera = Make("Main Camera", null, 0, 28, 0);
        camera.tag = "MainCamera";
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CamaraFollow>().target = player.transform;
        camera.AddComponent<Wololo>();

        GameObject cubito = GameObject.Prefab("cubito");
        cubito.tag = "Civil";
        cubito.AddComponent<Seguir>();
        cubito.AddComponent<CaracterCivil>();
        AddCollider(cubito, 1, false);
        Make("Spawner").AddComponent<SpawnCubito>().cubito = cubito;

        for (int i = 0; i < 3; i++)
        {
            GameObject policia = Make("Policia " + (i + 1), null, 6 * i - 6, 2, 80);
            policia.tag = "Enemy";
            policia.AddComponent<Enemy>().Player = player.transform;
            AddCollider(policia, 1, false);
            AddCollider(policia, 0.5f, false);
        }
        Make("Policias").AddComponent<Manager>().gameObject.tag = "Enemies";
        GameObject zona = Make("ZonaPolicias", null, 0, 2, 80);
        AddCollider(zona, 15, true);
        zona.AddComponent<CantidadPolicias>().texto = Make("TextoPolicias").AddComponent<Text>();

        GameObject reloj = Make("Tiempo");
        reloj.AddComponent<Tiempo>().tiempoTexto = reloj.AddComponent<Text>();

        GameObject panel = Make("Instrucciones");
        GameObject cerrar = Make("CerrarInstrucciones");
        NewBehaviourScript alPulsar = cerrar.AddComponent<NewBehaviourScript>();
        alPulsar.Jugador = player;
        alPulsar.Panel = panel;
        Preguntas alSoltar = cerrar.AddComponent<Preguntas>();
        alSoltar.Jugador = player;
        alSoltar.Panel = panel;

        ControllerPause pausa = Make("Pausa").AddComponent<ControllerPause>();
        pausa.PauseCanvas = Make("PauseCanvas");
        pausa.Megafono = Make("Megafono", pausa.PauseCanvas);
        pausa.PauseMenu = Make("PauseMenu", pausa.PauseCanvas);
        pausa.ConfigMenu = Make("ConfigMenu", pausa.PauseCanvas);
        pausa.ConfigMenu.SetActive(false);
        pausa.ConfigButton = MakeButton("ConfigButton", pausa.PauseMenu);
        pausa.MainMenuButton = MakeButton("MainMenuButton", pausa.PauseMenu);
        pausa.UnpauseButton = MakeButton("UnpauseButton", pausa.PauseMenu);
        pausa.BackButton = MakeButton("BackButton", pausa.ConfigMenu);
        pausa.gameObject.AddComponent<Activar>().objeto = pausa.PauseCanvas;
    }
}
