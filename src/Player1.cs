/*
 * Controls the player ship: Update reads input, turns the ship and fires, while FixedUpdate
 * applies forward thrust and caps speed. Both weapons share canShoot, so a shot from either one
 * blocks both for shootRate seconds. Lose costs 20 health, and once health reaches zero Update
 * sets the static gameOver flag, shows GO, ends the game through GameManager, spawns an explosion
 * and destroys the ship.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player1 : MonoBehaviour
{
    private float vertical;
    private float horizontal;
    private bool shooting;
    private bool shooting2;
    private Rigidbody2D rb;

    public float speed;
    public float maxSpeed;
    public float drag;
    public float angularSpeed;
    public float shootRate = .5f;

    public float offsetBullet;

    public GameObject bulletPrefab;
    public GameObject GallinaBullet;
    public bool Gallina;
    public bool Bala;
    public GameObject explosion;

    public int maxHealth = 100;
    public int currentHealth;

    public HealtBbar healthBar;
    private bool canShoot = true;

    public static bool gameOver;
    public GameObject GO;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.drag = drag;

        currentHealth = maxHealth;
        healthBar.SetMaxHealth(maxHealth);
    }

    void Update()
    {
        // Destroy is deferred, so the rest of this Update still runs.
        if(currentHealth <= 0)
        {
            gameOver = true;
            GO.SetActive(true);
            FindObjectOfType<GameManager>().EndGame();
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(gameObject);
        }

        vertical = InputManager.Vertical;
        horizontal = InputManager.Horizontal;
        shooting = InputManager.Fire;
        shooting2 = InputManager.Fire2;

        Rotate();
        Shoot();
        Shoot2();
    }

    private void FixedUpdate()
    {
        // Clamping to 0..1 means backward input gives no thrust, only forward input does.
        var clampedVertical = Mathf.Clamp(vertical, 0, 1);
        rb.AddForce(transform.up * speed * clampedVertical);

        // Example: with maxSpeed 5, a velocity of (6, 8) has a magnitude of 10 and is scaled to
        // (3, 4).
        if (rb.velocity.magnitude > maxSpeed)
        {
            rb.velocity = rb.velocity.normalized * maxSpeed;
        }
    }

    private void Rotate()
    {
        if (horizontal == 0)
        {
            return;
        }

        // The sign is negative so right input turns clockwise; at angularSpeed 180, holding right
        // for 0.5 s turns 90 degrees.
        transform.Rotate(0, 0, -angularSpeed * horizontal * Time.deltaTime);
    }

    private void Shoot()
    {

        if (shooting && canShoot)
        {
            StartCoroutine(FireRate());
        }
    }

    public void Lose()
    {
        TakeDamage(20);
    }

    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        healthBar.SetHealth(currentHealth);
    }

    IEnumerator FireRate()
    {
        canShoot = false;
        // The spawn point is offsetBullet units ahead along the ship's facing.
        var offset = transform.up * offsetBullet + transform.position;
        var bullet = Instantiate(bulletPrefab, offset, transform.rotation);
        Destroy(bullet, 5.0f);
        // With the default 0.5 s this allows at most two shots per second across both weapons.
        yield return new WaitForSeconds(shootRate);
        canShoot = true;
    }

    private void Shoot2()
    {

        if (shooting2 && canShoot)
        {
            StartCoroutine(FireRate2());
        }
    }

    IEnumerator FireRate2()
    {
        canShoot = false;
        var offset = transform.up * offsetBullet + transform.position;
        var bullet = Instantiate(GallinaBullet, offset, transform.rotation);
        Destroy(bullet, 5.0f);
        yield return new WaitForSeconds(shootRate);
        canShoot = true;
    }
}
