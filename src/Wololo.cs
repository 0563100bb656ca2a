using UnityEngine;

/// <summary>
/// A left click converts the Seguir component under the cursor, skipping the talk flow.
/// </summary>
public class Wololo : MonoBehaviour
{
    private Seguir objetivo;

    // Update is called once per frame
    void Update()
    {
        //Si se presiona el click izquierdo
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }

        //creamos un raycast que detecta el click
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        //si golpea un objeto
        if (!Physics.Raycast(ray, out hit))
        {
            return;
        }

        //Obtenemos el script Seguir
        objetivo = hit.collider.GetComponentInChildren<Seguir>();

        //Si es null es porque no se le pego al objetivo
        if (objetivo != null)
        {
            //sino se le envia el mensaje Convertir
            objetivo.SendMessage("Convertir");
        }
    }
}
