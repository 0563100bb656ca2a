using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts Enemy colliders inside this trigger and shows the count halved.
/// </summary>
public class CantidadPolicias : MonoBehaviour
{
    public int cantPolicias;
    public Text texto;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Integer division: 3 overlaps show 1, so each police object is taken to have two
        // colliders.
        texto.text = "Cantidad de Policias " + (cantPolicias / 2);
    }

    private void OnTriggerEnter(Collider vCollider)
    {
        if (vCollider.gameObject.tag == "Enemy")
        {
            // Enter and exit must pair up; an Enemy destroyed inside the trigger never decrements.
            cantPolicias++;
        }
        
    }

    private void OnTriggerExit(Collider vCollider)
    {
        if (vCollider.gameObject.tag == "Enemy")
        {
            cantPolicias --;
        }
    }
}
