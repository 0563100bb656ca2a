/*
 * Moves the object on the XZ plane from the Horizontal and Vertical axes in FixedUpdate and snaps
 * its rotation to one of eight headings, always keeping -90 on X. velocidad holds the raw axis
 * vector each step so other components, such as Seguir, can read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mover : MonoBehaviour
{
    public float speed = 10.0f;
    public Vector3 velocidad;

    [SerializeField] private int _angles = 45;
    // Start is called before the first frame update
    void Start()
    {
        transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -180));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        float Horizontal = Input.GetAxis("Horizontal");
        float Vertical = Input.GetAxis("Vertical");
        Debug.Log("Horizontal Input : " + Horizontal + "Vertical Input : " + Vertical);

        velocidad = new Vector3(Horizontal, 0, Vertical);


        // Normalizing gives every non-zero input the same speed: (1,1) moves speed*deltaTime along
        // the diagonal rather than about 1.41 times that, and a small tilt moves at full speed
        // too.
        transform.position += new Vector3(Horizontal, 0, Vertical).normalized * Time.deltaTime * speed;

        



        if (Vertical == 0 && Horizontal == 0)
        {
            Debug.Log("Salto");
        }
        else if (Vertical < -0.5 && Horizontal > 0.5)
        {
            Debug.Log("SE");
            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 135));
        }
        else if (Vertical < -0.5 && Horizontal < -0.5)
        {
            Debug.Log("SO");
            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -135));
        }
        else if (Vertical > 0.5 && Horizontal > 0.5)
        {
            Debug.Log("NE");
            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 45));
        }
        else if (Vertical > 0.5 && Horizontal < -0.5)
        {
            Debug.Log("NO");
            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -45));
        }
        else if (Horizontal < -0.5)
        {
            
                transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -90));
        }
        else if (Horizontal > 0.5)
        {

            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 90));
        }
        else if (Vertical < -0.5)
        {

            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, -180));
        }
        else if (Vertical > 0.5)
        {
            transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
        }
    }
}
