using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the time since scene start as minutes:seconds.
/// </summary>
public class Tiempo : MonoBehaviour
{
    public Text tiempoTexto;
    private float tiempo;

    // Start is called before the first frame update
    void Start()
    {
        //Obtiene el tiempo actual al iniciar la escena
        tiempo = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        //Obtiene el tiempo de la escena
        //Formatea a la forma "00:00" (minutos y segundos) y lo muestra en pantalla
        float t = Time.time - tiempo;

        // The cast applies to t before the division, so this is whole minutes; e.g. 125.3 s shows
        // "2:5.30". Seconds are not zero-padded.
        string minutes = ((int)t / 60).ToString();
        string seconds = (t % 60).ToString("f2");

        tiempoTexto.text = minutes + ":" + seconds;
    }
}
