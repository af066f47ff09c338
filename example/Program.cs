using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, in place of a Unity scene: builds one level from the scripts in src/ and plays it with the
/// keys typed on standard input, a line at a time: the keys held (Up, Down, Left, Right, Space, K) and a number
/// of frames, e.g. "Up Space 60".
/// </summary>
public static class Program
{
    const int level = 1;

    public static void Main()
    {
        Host.NewScene(level);
        Build();
        int frame = 0;
        string line;
        while (!Host.quit && SceneManager.GetActiveScene().buildIndex == level && (line = System.Console.ReadLine()) != null)
        {
            var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Host.Hold(words.SkipLast(1).Select(w => System.Enum.Parse<KeyCode>(w is "Up" or "Down" or "Left" or "Right" ? w + "Arrow" : w)).ToArray());
            for (int i = int.Parse(words[^1]); i > 0 && !Host.quit && SceneManager.GetActiveScene().buildIndex == level; i--)
            {
                Host.Run();
                frame++;
            }
            var ship = Object.FindObjectOfType<Player1>();
            var boss = Object.FindObjectOfType<Boss>();
            var state = ship == null ? "ship gone" : $"ship ({ship.transform.position.x:F2}, {ship.transform.position.y:F2}) facing ({ship.transform.up.x:F2}, {ship.transform.up.y:F2}) health {ship.currentHealth}";
            System.Console.WriteLine($"frame {frame}, scene {SceneManager.GetActiveScene().buildIndex}, {state}, enemies {Object.FindObjectsOfType<AsteroidG>().Length}" + (boss == null ? "" : $", boss {boss.currentHealth}"));
        }
    }

    static void Build()
    {
        Ship();
        GameManager();
        new GameObject("Oleadas").AddComponent<Oleadas>().waves = new List<WaveProperties>
        {
            Wave(Rock<AsteroidG>("AsteroidG", 1.5f), Rock<AsteroidM>("AsteroidM", 1), Rock<AsteroidP>("AsteroidP", 0.7f)),
            Wave(Boss())
        };
    }

    /// <summary>A GameManager and its hidden GameOverScreen.</summary>
    public static GameOverScreen GameManager()
    {
        var screen = new GameObject("GameOverScreen").AddComponent<GameOverScreen>();
        screen.gameObject.SetActive(false);
        new GameObject("GameManager").AddComponent<GameManager>().GameOverScreen = screen;
        return screen;
    }

    public static Player1 Ship()
    {
        var ship = new GameObject("Ship") { tag = "Player" };
        ship.AddComponent<Rigidbody2D>();
        Circle(ship, 0.5f, false);
        ship.AddComponent<Teleport>().borders = new Borders { superiorBorder = 5, inferiorBorder = -5, leftBorder = -9, rightBorder = 9 };
        var player = ship.AddComponent<Player1>();
        player.speed = 10;
        player.maxSpeed = 5;
        player.drag = 0.5f;
        player.angularSpeed = 180;
        player.offsetBullet = 0.8f;
        player.healthBar = Bar("Ship health");
        player.explosion = Art("Explosion");
        player.GO = new GameObject("GO");
        player.GO.SetActive(false);
        player.bulletPrefab = new GameObject("Bullet", true) { tag = "Bullet" };
        player.bulletPrefab.AddComponent<BulletMovement>().speed = 20;
        Circle(player.bulletPrefab, 0.2f, true);
        player.GallinaBullet = new GameObject("GallinaBullet", true);
        player.GallinaBullet.AddComponent<BulletPowerUp>();
        return player;
    }

    public static GameObject Boss()
    {
        var boss = new GameObject("Boss", true) { tag = "Boss" };
        var script = boss.AddComponent<Boss>();
        script.healthBar = Bar("Boss health");
        script.BossBullet = BossShot("BossBullet", 4);
        script.BossBullet2 = BossShot("BossBullet2", 8);
        script.explosion = Art("Explosion");
        script.explosion2 = Art("Explosion2");
        script.Anger = Art("Anger");
        script.ready = Art("Ready");
        script.dead = Art("Dead");
        Circle(boss, 1.5f, true);
        return boss;
    }

    public static WaveProperties Wave(params GameObject[] enemies)
    {
        return new WaveProperties { Enemies = enemies.Select(e => new WaveProperties.EnemyProperties { spawn = 1, enemy = e }).ToList() };
    }

    public static GameObject Rock<T>(string name, float radius) where T : AsteroidG, new()
    {
        var rock = new GameObject(name, true);
        rock.AddComponent<T>().explosion = Art("Explosion");
        rock.AddComponent<Asteroid>();
        var drift = rock.AddComponent<Gallina>();
        drift.randomSpeed = true;
        drift.xLimit = 13;
        Circle(rock, radius, true);
        return rock;
    }

    public static GameObject BossShot(string name, float speed)
    {
        var shot = new GameObject(name, true);
        var flight = shot.AddComponent<AsteroidBoss>();
        flight.speed = speed;
        flight.explosion = Art("Explosion");
        shot.AddComponent<Asteroid>();
        shot.AddComponent<BossBullet>();
        Circle(shot, 0.3f, true);
        return shot;
    }

    public static HealtBbar Bar(string name)
    {
        var bar = new GameObject(name).AddComponent<HealtBbar>();
        bar.slider = bar.gameObject.AddComponent<Slider>();
        bar.fill = bar.gameObject.AddComponent<Image>();
        bar.gradient = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(1, 0, 0), 0), new GradientColorKey(new Color(0, 1, 0), 1) } };
        return bar;
    }

    /// <summary>Blank art or sound, gone a second after it appears.</summary>
    public static GameObject Art(string name)
    {
        var art = new GameObject(name, true);
        art.AddComponent<AutoDestroy>().creeperTime = 1;
        return art;
    }

    public static void Circle(GameObject obj, float radius, bool trigger)
    {
        var circle = obj.AddComponent<CircleCollider2D>();
        circle.radius = radius;
        circle.isTrigger = trigger;
    }
}
