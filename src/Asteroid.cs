using UnityEngine;

/// <summary>
/// Boss and AsteroidBoss destroy every object with this component on player contact.
/// </summary>
public class Asteroid : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
