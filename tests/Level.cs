using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh scene, build index 1, with the level's parts from example/.</summary>
public abstract class Level
{
    static readonly List<string> made = new List<string>();

    protected Level()
    {
        Host.NewScene(1);
        made.Clear();
    }

    /// <summary>Blank art whose copies are counted by name, even after the scene is left.</summary>
    class Art : MonoBehaviour
    {
        void Awake() => made.Add(gameObject.name);
    }

    protected static GameObject Counted(string name)
    {
        var art = new GameObject(name, true);
        art.AddComponent<Art>();
        return art;
    }

    protected static int Count(string name) => made.Count(n => n == name);

    /// <summary>A shot tagged Bullet, standing where it is put.</summary>
    protected static GameObject Shot(Vector3 at)
    {
        var shot = new GameObject("Shot") { tag = "Bullet" };
        shot.transform.position = at;
        Program.Circle(shot, 0.2f, true);
        return shot;
    }

    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 3);
}
