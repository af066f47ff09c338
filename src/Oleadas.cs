/*
 * Spawns waves of enemies at x = 12.3 and a random height, and only ever works on the first wave
 * in the list. Each spawned instance overwrites its prefab slot, so once every spawned enemy is
 * destroyed all the slots compare equal to null. Enemies call CheckEnemies, which waits 0.1 s and
 * then drops the wave if that holds. When no waves remain it loads the next scene by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class WaveProperties
{
    [System.Serializable]
    public class EnemyProperties
    {
        /// <summary>
        /// Seconds to wait after the previous spawn in the same wave, e.g. values of 1 and 0.5
        /// spawn enemies at about 1 s and 1.5 s.
        /// </summary>
        public float spawn;
        public GameObject enemy;
    }

    public List<EnemyProperties> Enemies;
}

public class Oleadas : MonoBehaviour
{
    public List<WaveProperties> waves;
    private int currentEnemy;
    private float rateEnemy;

    void Start()
    {
    }

    public void CheckEnemies()
    {
        StartCoroutine(CheckEnemiesDelay());
    }

    IEnumerator CheckEnemiesDelay()
    {
        // The delay lets pending Destroy calls finish, since a destroyed object only compares
        // equal to null after that.
        yield return new WaitForSeconds(.1f);
        bool HasNoAsteroids = true;

        for (int i = 0; i < waves[0].Enemies.Count; i++)
        {
            if (waves[0].Enemies[i].enemy != null)
            {
                HasNoAsteroids = false;
                break;
            }
        }

        if (HasNoAsteroids)
        {
            waves.RemoveAt(0);
            rateEnemy = 0;
            currentEnemy = 0;
        }
    }

    void Update()
    {
        if (waves.Count > 0)
        {
            if (currentEnemy < waves[0].Enemies.Count)
            {
                rateEnemy += Time.deltaTime;
                if (rateEnemy > waves[0].Enemies[currentEnemy].spawn)
                {
                    var e = Instantiate(waves[0].Enemies[currentEnemy].enemy, new Vector2(12.3f, Random.Range(-4.5f, 4.5f)), Quaternion.identity);
                    waves[0].Enemies[currentEnemy].enemy = e;

                    // Only the first matching component gets the manager reference.
                    if (e.GetComponent<AsteroidG>() != null)
                    {
                        e.GetComponent<AsteroidG>().manager = this;
                    }
                    else if (e.GetComponent<AsteroidM>() != null)
                    {
                        e.GetComponent<AsteroidM>().manager = this;
                    }
                    else if (e.GetComponent<AsteroidP>() != null)
                    {
                        e.GetComponent<AsteroidP>().manager = this;
                    }
                    else if (e.GetComponent<Boss>() != null)
                    {
                        e.GetComponent<Boss>().manager = this;
                    }

                    rateEnemy = 0;
                    currentEnemy++;
                }
            }
        }
        else
        {
            print("Fin de partida");
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
