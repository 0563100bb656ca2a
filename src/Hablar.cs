using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player-side talk logic: E starts talking to the civil in range, R converts it, and five
/// conversions trigger the win.
/// </summary>
public class Hablar : MonoBehaviour
{

    private GameObject enemyManager;
    private bool isEnter = false; //para ver si el pj está cerca del objetivo
    private bool isEstado = false; //para saber si el pj está hablando con el objetivo
    private bool isConvertido = false; //para saber si el objetivo se convirtió

    public Text textCantidad;
    private int contador = 0;
    private Seguir objetivo;

    // Start is called before the first frame update
    void Start()
    {
        textCantidad.text = "Seguidores " + contador;    
    }

    // Update is called once per frame
    void Update()
    {
        //Si presiono 'E' cerca del objetivo 
        if (Input.GetKeyDown(KeyCode.E) && isEnter && !isConvertido)
        {
            isEstado = true;
            // Toggling stops the civil's wandering; the second toggle after R restarts it.
            objetivo.SendMessage("ToggleMove");
        }

        //Si presiono 'R' y esta hablando con el objetivo
        if (Input.GetKeyDown(KeyCode.R) && isEstado)
        {
            objetivo.SendMessage("Convertir");
            objetivo.SendMessage("ToggleMove");
            contador++;
            //Termina la charla y el objetivo queda convertido
            isEstado = false;
            isConvertido = true;

            //Actualizamos el texto
            textCantidad.text = "Seguidores " + contador;
            
        }

        // Runs every frame, so once contador reaches 5, Win is sent again on every frame.
        CheckSeguidores();
    }

    void CheckSeguidores()
    {
        //Si el contador llega a 5, se gana y mandamos el mensaje Win
        if (contador >= 5)
        {
            // Requires an object tagged "Enemies" with Win; without one, enemyManager is null and
            // this throws.
            enemyManager = GameObject.FindGameObjectWithTag("Enemies");
            enemyManager.SendMessage("Win");
        }
    }

    private void OnTriggerEnter(Collider vColisionar)
    {
        //Si colisioa es el Civil, entra al area del objetivo
        if (vColisionar.gameObject.tag == "Civil")
        {
            isEnter = true;
            //Cuando entra un civil, obtenemos el script Seguir
            objetivo = vColisionar.gameObject.GetComponent<Seguir>();
        }

        //Si ese script es el del objetivo
        if (objetivo != null)
        {
            //damos el valor de sigue a isConvertido
            isConvertido = objetivo.sigue;
        }
    }

    private void OnTriggerExit(Collider vColisionar)
    {
        //Al salir del area, se cancela la iteraccion
        if (vColisionar.gameObject.tag == "Civil")
        {
            isEstado = false;
            isEnter = false;
        }

    }

    private void OnGUI()
    {
        //Menajes durante la iteraccion
        if (isEnter && !isEstado && !isConvertido)
        {
            // The box starts 200 px left of centre and is 350 wide, so it sits slightly left of
            // the middle.
            GUI.Box(new Rect(Screen.width * 0.5f - 200, Screen.height - 300, 300 + 50, 30), "Presione E para hablar");
        }

        if (isEstado)
        {
            GUI.Box(new Rect(Screen.width * 0.5f - 200, Screen.height - 300, 300 + 50, 30), "Presione R para convertir");
        }
    }


}
