/*
 * Physics bullet: Project pushes it with direction times sonic as a force and removes it after
 * vida seconds, or sooner on any collision.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float sonic = 500;
    public float vida = 10;

    private Rigidbody2D _rigidbody;

    private void Awake()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
    }

    public void Project(Vector2 direction)
    {
        _rigidbody.AddForce(direction * sonic);

        Destroy(gameObject, vida);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
