using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Releasing E re-enables the player's Mover and hides Panel.
/// </summary>
public class Preguntas : MonoBehaviour
{
    public GameObject Jugador;
    public GameObject Panel;

    // Start is called before the first frame update
    void Start()
    {
        if (Jugador == null)
        {
            Jugador = GameObject.Find("Player");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Uses key up, unlike the key-down check elsewhere, so it fires one press later than a
        // key-down handler would.
        if (Input.GetKeyUp(KeyCode.E))
        {
            Jugador.GetComponent<Mover>().enabled = true;
            Panel.SetActive(false);
        }
    }
}
