using UnityEngine;

/// <summary>
/// Spawns cubito copies: an initial batch, more on a timer up to a cap, and one on each O press.
/// </summary>
public class SpawnCubito : MonoBehaviour
{
    public int cantidadInicial = 3;
    public GameObject cubito;
    public int cantidadMax = 15;
    public int tiempoSpawn = 5;

    private bool isEstado = false;
    private int contador = 0;
    private float tiempo = 0;

    // Start is called before the first frame update
    void Start()
    {
        //Genera la cantidadInicial al comenzar la escena
        if (!isEstado)
        {
            for (int i = 0; i < cantidadInicial; i++)
            {
                Spawn();
                contador++;
            }

            // isEstado is false before and after this block, so it has no effect.
            isEstado = false;

        }
        
        //ponemos el tiempo actual
        tiempo = Time.time; 

        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.O))
        {
            Spawn();
        }

        //Timer
        float t = Time.time - tiempo;

        // The time since the last spawn, rounded to two decimals for the log.
        string seconds = (t % 60).ToString("f2");

        float segundos = 0;
        float.TryParse(seconds, out segundos);

        //Si se llega al tiempo del Spawn y es menor a la cantidad max lo crea
        if (t >= tiempoSpawn && contador < cantidadMax)
        {
            Debug.Log("segundos " + segundos);
            //volvemos a contar desde ahora
            tiempo = Time.time;

            Spawn();
            contador++;
            
            Debug.Log("contador " + contador);
        }
    }

    /// <summary>
    /// Funcion para el spawn de objetos
    /// </summary>
    private void Spawn()
    {
        //da una pos random
        Vector3 pos = new Vector3(Random.value - 0.5f, 2, Random.value - 0.5f);
        // Scales -0.5..0.5 to -50..50 on X and Z, at height 2.
        pos = Vector3.Scale(pos, new Vector3(100, 1, 100));

        //lo instancia
        Instantiate(cubito, pos, Quaternion.Euler(-90, 0, 0));
    }
}
