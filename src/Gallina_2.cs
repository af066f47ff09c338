using UnityEngine;

public class Gallina_2 : MonoBehaviour
{
    float giro;
    bool fuerza = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Spins clockwise at 70 degrees per second, independent of frame rate.
        transform.Rotate(Vector3.forward * -70f * Time.deltaTime);
    }
}
