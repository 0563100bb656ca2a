using UnityEngine;

/// <summary>
/// Toggles objeto on and off with the F key; objeto must be assigned or this throws on press.
/// </summary>
public class Activar : MonoBehaviour
{
    public GameObject objeto;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("f"))
        {
            Debug.Log("Presiono f");
            if (objeto.activeSelf)
            {
                objeto.SetActive(false);
            }
            else
            {
                objeto.SetActive(true);
            }
        }
    }
}
