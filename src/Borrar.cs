using UnityEngine;

public class Borrar : MonoBehaviour
{
    AudioSource audiotelefono;

    // Start is called before the first frame update
    void Start()
    {
        audiotelefono = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Once the AudioSource stops, the object is removed one second later.
        if(audiotelefono.isPlaying == false)
        {
            Destroy(gameObject, 1f);
        }
    }
}
