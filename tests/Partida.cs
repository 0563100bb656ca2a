// Plays the example's scenes through its commands, as a player would; the engine is one for the whole
// run, so the tests take turns.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Partida
{
    /// <summary>
    /// Gathers the output of every command this test instance runs.
    /// </summary>
    protected readonly StringWriter salida = new StringWriter();

    protected Partida(string escena)
    {
        // The scenes are registered before loading. The axes are then zeroed so that no value from
        // an earlier test on the shared engine carries over.
        Scenes.Register();
        SceneManager.LoadScene(escena);
        Do("axis Horizontal 0", "axis Vertical 0");
    }

    /// <summary>
    /// Runs the lines in order, one at a time, each writing to salida.
    /// </summary>
    protected void Do(params string[] lineas)
    {
        foreach (string linea in lineas)
        {
            Commands.Do(linea, salida);
        }
    }

    protected static GameObject Find(string nombre) => GameObject.Find(nombre);
    protected static GameObject Jugador => Find("Player");
    /// <summary>
    /// A new list on each read, so civils spawned in the meantime are included.
    /// </summary>
    protected static List<GameObject> Civiles => GameObject.FindGameObjectsWithTag("Civil").ToList();
    protected static bool Sigue(GameObject civil) => civil.GetComponent<Seguir>().sigue;
    protected static string Texto(string nombre) => Find(nombre).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>
    /// Passes only when the two vectors are strictly closer than tolerancia, which is 0.01 by
    /// default.
    /// </summary>
    protected static void Cerca(Vector3 esperado, Vector3 real, float tolerancia = 0.01f)
    {
        Assert.True(Vector3.Distance(esperado, real) < tolerancia, $"expected {esperado}, got {real}");
    }
}
