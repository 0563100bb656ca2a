/*
 * Turns the object to face Player every frame and, once Huir sets huida, also shifts it each frame
 * by a Perlin-noise step seeded per instance; Huir is private, so it is reached by name through
 * SendMessage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{
    public Transform Player;
    public float MaxDist = 10;
    public float MinDist = 5;
    public float MoveSpeed;

    private bool huida;
    private float creacion;
    private Vector3 movRandom;


    // Start is called before the first frame update
    void Start()
    {
        huida = false;
        creacion = Random.value;
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(Player);
        
        if (huida)
        {
            // PerlinNoise returns roughly 0..1, so x and z each fall near -0.5..0.5; the +1 on the
            // seed gives z a noise track separate from x.
            float x = Mathf.PerlinNoise(creacion, Time.time) - 0.5f;
            float z = Mathf.PerlinNoise(creacion + 1f, Time.time) - 0.5f;

            movRandom = new Vector3(x, 0f, z);
            transform.position += movRandom;
        }
    }

    void Huir()
    {
        huida = true;
    }

}
