using UnityEngine;

/// <summary>
/// The waves' big asteroid; Gallina on the same object moves it. AsteroidM and AsteroidP behave the same.
/// </summary>
public class AsteroidG : MonoBehaviour
{
    public GameObject explosion;
    [HideInInspector]
    public Oleadas manager;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Bullet"))
        {
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
            Destroy(collision.gameObject);
            manager.CheckEnemies();
        }
        if (collision.CompareTag("Player"))
        {
            collision.GetComponent<Player1>().Lose();
        }
    }
}
