using UnityEngine;

/// <summary>
/// Keeps the camera at its starting offset from target and eases toward it.
/// </summary>
public class CamaraFollow : MonoBehaviour
{
    public Transform target;
    private Vector3 offset;
    public float smoothing = 5f;

    // Start is called before the first frame update
    void Start()
    {
        // Guardamos la distancia entre la cámara y el objetivo
        offset = transform.position - target.position;
    }

    //Inteligengia Artificial se usa en update, las camaras siempre en lateupdate
    void FixedUpdate()
    {
        // La posición deseada es la posición del objetivo más el offset
        Vector3 targetCamPos = target.position + offset;
        // Hacer un movimiento entre la posición de la cámara y la posición deseada
        // usando suavidad en cada frame
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
    }
}
