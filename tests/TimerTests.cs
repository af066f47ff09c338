/*
 * Times the self-destroying components AutoDestroy, Borrar and Bullet, plus Rewind's key state, by
 * running fixed numbers of frames through Host and checking whether objects still exist.
 */
using UnityEngine;
using Xunit;

public class TimerTests : Level
{
    [Fact]
    public void AutoDestroyGoesCreeperTimeAfterItStartsAndBorrarASecondAfterItsSoundStops()
    {
        var timed = new GameObject("Timed").AddComponent<AutoDestroy>();
        timed.creeperTime = 0.5f;
        var phone = new GameObject("Phone").AddComponent<AudioSource>();
        phone.isPlaying = true;
        phone.gameObject.AddComponent<Borrar>();
        Host.Run(20);
        // With creeperTime 0.5 the object outlives 20 frames and is gone by 30.
        Assert.True(timed != null);
        Host.Run(10);
        Assert.True(timed == null);
        phone.isPlaying = false;
        // Borrar's countdown starts only once the sound stops: alive 45 frames later, gone by 55,
        // bracketing one second.
        Host.Run(45);
        Assert.True(phone != null);
        Host.Run(10);
        Assert.True(phone == null);
    }

    [Fact]
    public void RewindHoldsWhileQIsDown()
    {
        var rewind = new GameObject("Rewind").AddComponent<Rewind>();
        Host.Hold(KeyCode.Q);
        Host.Run(3);
        Assert.True(rewind.isRewinding);
        Host.Hold();
        Host.Run();
        Assert.False(rewind.isRewinding);
    }

    [Fact]
    public void ABulletIsPushedOnceAndGoesAfterVidaSecondsOrAtItsFirstCollision()
    {
        GameObject Bullet(Vector3 at)
        {
            var bullet = new GameObject("Bullet");
            bullet.transform.position = at;
            bullet.AddComponent<Rigidbody2D>();
            bullet.AddComponent<CircleCollider2D>();
            bullet.AddComponent<Bullet>().vida = 1;
            return bullet;
        }
        var flying = Bullet(new Vector3(0, 0, 0));
        flying.GetComponent<Bullet>().Project(new Vector2(0, 1));
        Host.Run(10);
        // Expected height is ten frames at a velocity of 500·deltaTime, so the push is applied
        // once and not every frame.
        Near(10 * 500 * Time.deltaTime * Time.deltaTime, flying.transform.position.y);
        Host.Run(35);
        Assert.True(flying != null);
        Host.Run(10);
        Assert.True(flying == null);
        var hit = Bullet(new Vector3(5, 0, 0));
        new GameObject("Wall").AddComponent<CircleCollider2D>().transform.position = hit.transform.position;
        Host.Run();
        // The wall overlaps the bullet, so the collision in the first frame destroys it well
        // before vida runs out.
        Assert.True(hit == null);
    }
}
