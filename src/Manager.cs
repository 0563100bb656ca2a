using UnityEngine;

public class Manager : MonoBehaviour
{
    private GameObject[] polis;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called by name through SendMessage from Hablar, so renaming it silently breaks the win.
    /// </summary>
    private void Win()
    {
        //Buscamos a los policias
        polis = GameObject.FindGameObjectsWithTag("Enemy");
        //A cada uno le mandamos el mensaje Huir
        foreach (GameObject policia in polis)
        {
            // SendMessage requires a receiver by default; an Enemy-tagged object with no Huir
            // method logs an error.
            policia.SendMessage("Huir");
        }
    }
}
