/*
 * Flies forward along its up axis and is removed after five seconds. A Bullet-tagged trigger
 * spawns an explosion and destroys both objects, while a Player-tagged one clears every Asteroid
 * and costs the player 20 health through Lose.
 */
using UnityEngine;

public class AsteroidBoss : MonoBehaviour
{


    public GameObject explosion;

    Rigidbody2D rb;

    public float speed;

    bool isDestroying;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    public void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
        Destroy(gameObject, 5.0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Destroy is deferred to the end of the frame, so this flag stops a second bullet in the
        // same frame from spawning another explosion.
        if (isDestroying)
        {
            return;
        }

        if (collision.CompareTag("Bullet"))
        {
            Instantiate(explosion, transform.position, transform.rotation);
            isDestroying = true;
            Destroy(gameObject);
            Destroy(collision.gameObject);
        }
        if (collision.CompareTag("Player"))
        {
            foreach (var shoot in FindObjectsOfType<Asteroid>())
            {
                Destroy(shoot.gameObject);
            }
            collision.GetComponent<Player1>().Lose();
        }
    }
}
