/*
 * Flies along its up axis at speed units per second for five seconds.
 */
using UnityEngine;

public class BulletPowerUp : MonoBehaviour
{
    public float speed = 60f;

    private void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
        Destroy(gameObject, 5.0f);
    }

}
