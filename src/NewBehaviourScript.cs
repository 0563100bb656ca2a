using UnityEngine;

/// <summary>
/// Pressing E re-enables the player's CharacterController and hides Panel.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    public GameObject Jugador;
    public GameObject Panel;

    // Start is called before the first frame update
    void Start()
    {
        if (Jugador == null)
        {
            // Falls back to a scene lookup by the name "Player"; it stays null if no such object
            // exists.
            Jugador = GameObject.Find("Player");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            Jugador.GetComponent<CharacterController>().enabled = true;
            Panel.SetActive(false);
        }
    }
}
