using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EnemyTests : Level
{
    static Oleadas Waves(params WaveProperties[] waves)
    {
        var manager = new GameObject("Oleadas").AddComponent<Oleadas>();
        manager.waves = new List<WaveProperties>(waves);
        return manager;
    }

    /// <summary>The level's medium asteroid, held still.</summary>
    static GameObject Rock()
    {
        var rock = Program.Rock<AsteroidM>("AsteroidM", 0.5f);
        rock.GetComponent<AsteroidG>().explosion = Counted("Explosion");
        var drift = rock.GetComponent<Gallina>();
        (drift.randomSpeed, drift.xSpeed, drift.ySpeed) = (false, 0, 0);
        return rock;
    }

    static void Hit(Boss boss, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Shot(boss.transform.position).AddComponent<BulletMovement>();
        }
        Host.Run();
    }

    [Fact]
    public void EnemiesComeOneBySpawnSecondsApartAndAClearedWaveGivesWayToTheNextThenToTheNextScene()
    {
        var manager = Waves(Program.Wave(Rock(), Rock()), Program.Wave(Rock()));
        Host.Run(45);
        Assert.Empty(Object.FindObjectsOfType<AsteroidG>());
        Host.Run(10);
        var first = Assert.Single(Object.FindObjectsOfType<AsteroidG>());
        Assert.Same(manager, first.manager);
        Assert.Equal(12.3f, first.transform.position.x);
        Assert.InRange(first.transform.position.y, -4.5f, 4.5f);
        Host.Run(40);
        Assert.Single(Object.FindObjectsOfType<AsteroidG>());
        Host.Run(10);
        var second = Object.FindObjectsOfType<AsteroidG>()[1];
        second.GetComponent<Gallina>().xPos = 0;
        Shot(first.transform.position);
        Host.Run(10);
        Assert.Equal(2, manager.waves.Count);
        Shot(second.transform.position);
        Host.Run(10);
        Assert.Single(manager.waves);
        Host.Run(50);
        Shot(Object.FindObjectOfType<AsteroidG>().transform.position);
        Host.Run(10);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AShotAsteroidBurstsAndGoesWithTheShotAndTouchingThePlayerCosts20()
    {
        var ship = Program.Ship();
        Waves(Program.Wave(Rock(), Rock()));
        Host.Run(55);
        var rock = Object.FindObjectOfType<AsteroidG>();
        rock.GetComponent<Gallina>().xPos = 0;
        ship.transform.position = new Vector3(0, rock.transform.position.y, 0);
        Host.Run();
        Assert.Equal(80, ship.currentHealth);
        var shot = Shot(rock.transform.position);
        Host.Run();
        Assert.True(rock == null && shot == null);
        Assert.Equal(1, Count("Explosion"));
    }

    [Fact]
    public void ABossShotFliesAlongItsFacingBurstsWhenShotAndOnThePlayerClearsEveryAsteroid()
    {
        var ship = Program.Ship();
        var prefab = Program.BossShot("BossBullet", 4);
        prefab.GetComponent<AsteroidBoss>().explosion = Counted("Explosion");
        var flying = Object.Instantiate(prefab, new Vector3(0, 3, 0), Quaternion.Euler(0, 0, -90));
        var shotDown = Object.Instantiate(prefab, new Vector3(0, -3, 0), Quaternion.Euler(0, 0, 90));
        var rock = new GameObject("Rock").AddComponent<Asteroid>();
        Host.Run(50);
        Near(4, flying.transform.position.x);
        var shot = Shot(shotDown.transform.position);
        Host.Run();
        Assert.True(shotDown == null && shot == null);
        Assert.Equal(1, Count("Explosion"));
        Object.Instantiate(prefab, ship.transform.position, Quaternion.identity);
        Host.Run();
        Assert.Equal(80, ship.currentHealth);
        Assert.True(rock == null);
        Assert.Empty(Object.FindObjectsOfType<Asteroid>());
        Object.Instantiate(prefab, new Vector3(0, 3, 0), Quaternion.identity);
        Host.Run(249);
        Assert.Single(Object.FindObjectsOfType<AsteroidBoss>());
        Host.Run(2);
        Assert.Empty(Object.FindObjectsOfType<AsteroidBoss>());
    }

    [Fact]
    public void GallinaDriftsSpinsAndWrapsAtItsLimitsAndGallina2Spins()
    {
        var gallina = new GameObject("Gallina").AddComponent<Gallina>();
        gallina.transform.position = new Vector3(8.9f, 0, 0);
        var random = new GameObject("Random").AddComponent<Gallina>();
        random.randomSpeed = true;
        var gallina2 = new GameObject("Gallina_2").AddComponent<Gallina_2>();
        Host.Run(50);
        Near(-9 + 47 * 2.1f * Time.deltaTime, gallina.transform.position.x);
        Near(2.1f, gallina.transform.position.y);
        Near(System.MathF.Sin(40 * System.MathF.PI / 180), gallina.transform.up.x);
        Assert.InRange(random.xSpeed, -2.1f, 2.1f);
        Assert.InRange(random.ySpeed, -2.1f, 2.1f);
        Near(System.MathF.Sin(70 * System.MathF.PI / 180), gallina2.transform.up.x);
    }

    [Fact]
    public void TheBossFiresVolleysRagesOnceAtEachThresholdAndItsDeathLoadsOneSceneForward()
    {
        var prefab = Program.Boss();
        var script = prefab.GetComponent<Boss>();
        script.BossBullet = Counted("BossBullet");
        script.BossBullet2 = Counted("BossBullet2");
        script.explosion = Counted("Explosion");
        script.explosion2 = Counted("Explosion2");
        script.Anger = Counted("Anger");
        script.ready = Counted("Ready");
        script.dead = Counted("Dead");
        Waves(Program.Wave(prefab));
        var ship = Program.Ship();
        Boss boss;
        while ((boss = Object.FindObjectOfType<Boss>()) == null)
        {
            Host.Run();
        }
        Host.Run();
        Assert.Equal(1, Count("Ready"));
        Assert.Equal(1, Count("BossBullet"));
        Host.Run(150);
        Assert.Equal(5, Count("BossBullet"));
        Host.Run(30);
        Assert.Equal(6, Count("BossBullet"));

        var rock = new GameObject("Rock").AddComponent<Asteroid>();
        boss.transform.position = ship.transform.position;
        Host.Run();
        Assert.True(rock == null);
        Assert.Equal(80, ship.currentHealth);
        boss.transform.position = new Vector3(5, 0, 0);

        Hit(boss, 17);
        Assert.Equal(49, boss.healthBar.slider.value);
        Assert.Equal(17, Count("Explosion2"));
        Host.Run(10);
        Assert.Equal(1, Count("Anger"));
        Assert.Equal(5, Count("BossBullet2"));
        var slow = Count("BossBullet");
        Host.Run(70);
        Assert.Equal(slow + 2, Count("BossBullet"));
        Hit(boss, 7);
        Host.Run(10);
        Assert.Equal(3, Count("Anger"));
        Hit(boss, 10);
        Host.Run();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Count("Explosion"));
        Assert.Equal(1, Count("Dead"));
    }
}
