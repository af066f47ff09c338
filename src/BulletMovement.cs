/*
 * Moves along its up axis at speed units per second and costs any Boss-tagged object it touches 3
 * health through LoseB.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    public float speed;

    private void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
        Destroy(gameObject, 5.0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Boss"))
        {
            collision.GetComponent<Boss>().LoseB();
        }
    }
}
