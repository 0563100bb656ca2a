using UnityEngine;

/// <summary>
/// Gives each civil a random tendencia at start.
/// </summary>
public class CaracterCivil : MonoBehaviour
{
    public int tendencia = -1;

    // Start is called before the first frame update
    void Start()
    {
        //Sacamos el random entre 1 y 3
        tendencia = Random.Range(1, 4);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
