using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Civil movement: it faces the player in range, follows after conversion, or else wanders.
/// </summary>
public class Seguir : MonoBehaviour
{

    public bool sigue = false; //variable que indica que o no se convirtio
    public float factorAtraccion = 0.9f;
    public float factorPadre = 0.1f;
    public float factorDeambulante = 1000f;
    public float MaxDist = 10; 
    public Text textoContador;

    public Material seguidor;
    private Transform Player;
    private bool moviendo; //variable para saber si se mueve al azar
    private Mover padre; //Para accerder a la velocidad del player
    private Vector3 movRandom;
    private Vector3 fuerzaAtraccion;
    private Vector3 distancia;
    private Vector3 movPadre;
    private MeshRenderer meshRender;

    private float creacion;


    // Start is called before the first frame update
    void Start()
    {

        // Overrides the Inspector value on every start; Siguiendo lowers it to 10 for good.
        factorDeambulante = 1000;
        moviendo = true;
        movRandom = Vector3.zero;
        movPadre = Vector3.zero;
        creacion = Random.value * 10;
        // Needs an object tagged "Player" with a Mover component, or this throws in Start.
        padre = GameObject.FindGameObjectWithTag("Player").GetComponent<Mover>();
        Player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // FixedUpdate is called every fixed framerate frame
    void FixedUpdate()
    {
        //Si lo encuentra el player, ve a su lado y no se mueve
        if (Vector3.Distance(transform.position, Player.position) < MaxDist && !sigue)
        {
            Escuchando();
        }
        //Vamos tras el Player
        else if (sigue)
        {
            Siguiendo();
        }
        //Se mueve al azar
        else if (moviendo)
        {
            Deambular();
        }

    }

    //Convierte al civil en seguidor
    public void Convertir()
    {
        sigue = true;
        // Fixes the facing once; Siguiendo never turns the civil again.
        transform.eulerAngles = new Vector3(-90, 0, 0);
    }

    //Para activar o desactivar el movimiento al azar
    public void ToggleMove()
    {
        moviendo = !moviendo;
    }


    /// <summary>
    /// Funciones Varias
    /// </summary>
    private void Deambular()
    {
        // A large divisor makes the noise input change slowly, so the wander direction drifts
        // gradually. The offset is -0.5..0.5 per fixed step.
        float x = Mathf.PerlinNoise(creacion, Time.time / factorDeambulante) - 0.5f;
        float z = Mathf.PerlinNoise(creacion + 1f, Time.time / factorDeambulante) - 0.5f;

        movRandom = new Vector3(x, 0f, z);
        transform.position += movRandom;
    }

    private void Siguiendo()
    {
        factorDeambulante = 10;
        float x = Mathf.PerlinNoise(creacion, Time.time / factorDeambulante) - 0.5f;
        float z = Mathf.PerlinNoise(creacion + 1f, Time.time / factorDeambulante) - 0.5f;

        movRandom = new Vector3(x, 0f, z);

        //Calcula una fuerza en dirección al jugador
        distancia = padre.transform.position - transform.position; //vector distancia
        // The pull grows with distance^1.5, e.g. at distance 4 it is 0.9 × 2 × 4 = 7.2 per second
        // toward the player.
        fuerzaAtraccion = factorAtraccion * Mathf.Sqrt(distancia.magnitude) * distancia * Time.deltaTime;
        // Adds a tenth of the raw input vector to every step, so followers also drift with the
        // player's input.
        movPadre = padre.velocidad * factorPadre;

        transform.position += fuerzaAtraccion + movPadre + movRandom;
    }

    private void Escuchando()
    {
        transform.LookAt(Player);
        // Corrects LookAt for the model's -90 X orientation.
        transform.Rotate(-90, 0, 0);
    }
}
