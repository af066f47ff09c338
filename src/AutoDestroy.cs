using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes the object creeperTime seconds after it starts, 10 by default.
        Destroy(gameObject, creeperTime);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public float creeperTime = 10f;
}
