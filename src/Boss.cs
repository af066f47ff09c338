/*
 * Runs a boss that fires volleys of bullets from x = -2 at random heights, loses 3 health per
 * LoseB call and reports hits to its Oleadas manager. Update acts as a small state machine: while
 * waiting it starts a volley coroutine and switches to attacking, and the coroutine switches it
 * back when done, so volleys repeat. The thresholds at 50, 40 and 30 health each fire once,
 * guarded by the playSound flags; each stops the current volley and launches a fast one. At zero
 * health or below the boss explodes and the next scene is loaded by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss : MonoBehaviour
{
    public enum stateBoss
    {
        atacando,
        esperando
    }

    public stateBoss estado = stateBoss.esperando;
    public GameObject BossBullet;
    public GameObject BossBullet2;
    public GameObject explosion;
    public GameObject explosion2;
    public GameObject Anger;
    public GameObject ready;
    public GameObject dead;
    /// <summary>
    /// Set by Oleadas when it spawns this boss.
    /// </summary>
    [HideInInspector]
    public Oleadas manager;

    public bool playSound;
    public bool playSound2;
    public bool playSound3;
    public bool playSound4;
    public bool playSound5;

    public int maxHealth = 100;
    public int currentHealth;

    public HealtBbar healthBar;

    IEnumerator rain;

    void Start()
    {
        currentHealth = maxHealth;
        healthBar.SetMaxHealth(maxHealth);
    }

    void Update()
    {
        if(estado == stateBoss.esperando)
        {
            switch (Random.Range(0,1))
            {
                case 0:
                    estado = stateBoss.atacando;
                    RainBullets();
                    break;
                case 1:
                    estado = stateBoss.esperando;
                    print("jajajaja");
                    break;
            }
        }

        // With the default maxHealth of 100 this fires on the first frame and spawns the ready
        // object once.
        if (currentHealth <= 100 && playSound == false)
        {
            playSound = true;
            Instantiate(ready);
        }
        if (currentHealth <= 0 && playSound5 == false)
        {
            playSound5 = true;
            Instantiate(explosion);
            Destroy(gameObject);
            Instantiate(dead);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else if (currentHealth <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }

        // Example: at 3 damage per hit, 100 health falls to 49 on the 17th hit and crosses this
        // threshold.
        if (currentHealth <= 50 && playSound2 == false)
        {
            playSound2 = true;
            RainBulletsStop();
            Instantiate(Anger);
            RainBullets2();
        }
        if (currentHealth <= 40 && playSound3 == false)
        {
            playSound3 = true;
            RainBulletsStop();
            Instantiate(Anger);
            RainBullets2();
        }
        if (currentHealth <= 30 && playSound4 == false)
        {
            playSound4 = true;
            RainBulletsStop();
            Instantiate(Anger);
            RainBullets2();
        }
    }

    void RainBullets()
    {
        // rain keeps the normal volley so that RainBulletsStop can end it; the fast volley is not
        // stored, so RainBulletsStop cannot end it.
        StartCoroutine(rain = ScriptBulletBoss(BossBullet));
    }

    void RainBulletsStop()
    {
        StopCoroutine(rain);
    }

    void RainBullets2()
    {
        StartCoroutine(ScriptBulletBoss2(BossBullet2));
    }

    /// <summary>
    /// Fires five bullets 0.7 s apart, rotated -90 degrees on z, then returns to waiting so the
    /// next Update starts a new volley.
    /// </summary>
    IEnumerator ScriptBulletBoss(GameObject _bullet)
    {
        for (int i = 0; i < 5; i++)
        {
            Instantiate(_bullet, new Vector2(-2, Random.Range(-4.5f, 4.55f)), Quaternion.Euler(0,0,-90));
            yield return new WaitForSeconds(0.7f);
        }

        estado = stateBoss.esperando;
        yield return stateBoss.esperando;
    }

    /// <summary>
    /// Works like the normal volley but fires 0.01 s apart, and its end also sets the state back to
    /// waiting.
    /// </summary>
    IEnumerator ScriptBulletBoss2(GameObject _bullet)
    {
        for (int i = 0; i < 5; i++)
        {
            Instantiate(_bullet, new Vector2(-2, Random.Range(-4.5f, 4.55f)), Quaternion.Euler(0, 0, -90));
            yield return new WaitForSeconds(0.01f);
        }

        estado = stateBoss.esperando;
        yield return stateBoss.esperando;
    }

    public void TakeDamage2(int damage)
    {
        currentHealth -= damage;
        healthBar.SetHealth(currentHealth);
    }

    public void LoseB()
    {
      TakeDamage2(3);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // This handler does not change currentHealth; it only spawns a hit effect and asks the
        // manager to recheck the wave.
        if (collision.CompareTag("Bullet"))
        {
            Instantiate(explosion2);
            manager.CheckEnemies();
        }
        if (collision.CompareTag("Player"))
        {
            foreach (var shoot in FindObjectsOfType<Asteroid>())
            {
                Destroy(shoot.gameObject);
                manager.CheckEnemies();
            }
            collision.GetComponent<Player1>().Lose();
        }
    }
}
