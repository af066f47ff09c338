/*
 * Drives the ship built by Program.Ship frame by frame through Host, holding keys with Host.Hold
 * and reading its Rigidbody2D and transform. The tests cover thrust and turning, wrapping at the
 * screen edges, firing and shot lifetime, and health loss that ends in a single game over.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShipTests : Level
{
    [Fact]
    public void UpPushesAlongTheFacingDownDoesNotRightTurnsClockwiseSpeedIsCappedAndDragSlows()
    {
        var ship = Program.Ship();
        var body = ship.GetComponent<Rigidbody2D>();
        Host.Hold(KeyCode.DownArrow);
        Host.Run(10);
        Assert.Equal(0, body.velocity.magnitude);
        Host.Hold(KeyCode.UpArrow);
        Host.Run(100);
        Near(0, body.velocity.x);
        // Thrust along the starting up direction leaves x at zero and builds y speed to at least 4
        // without passing maxSpeed.
        Assert.InRange(body.velocity.y, 4, ship.maxSpeed);
        Host.Hold(KeyCode.RightArrow);
        Host.Run(25);
        // Twenty-five frames of right turn bring up from (0, 1) to (1, 0), a quarter turn
        // clockwise, while speed has dropped to between 1 and 4.
        Near(1, ship.transform.up.x);
        Near(0, ship.transform.up.y);
        Assert.InRange(body.velocity.magnitude, 1, 4);
    }

    [Fact]
    public void PassingABorderComesBackAtTheOppositeOne()
    {
        var ship = Program.Ship();
        ship.transform.position = new Vector3(9.5f, -5.5f, 0);
        Host.Run();
        Assert.Equal(new Vector3(-9, 5, 0), ship.transform.position);
        ship.transform.position = new Vector3(-9.5f, 5.5f, 0);
        Host.Run();
        Assert.Equal(new Vector3(9, -5, 0), ship.transform.position);
    }

    [Fact]
    public void SpaceAndKShootAheadAsTheShipFacesOneShotPerShootRateAndEachShotGoesAfter5s()
    {
        var ship = Program.Ship();
        ship.transform.Rotate(0, 0, -90);
        Host.Hold(KeyCode.Space);
        Host.Run();
        var shot = Object.FindObjectOfType<BulletMovement>();
        Near(0.8f, shot.transform.position.x);
        Near(1, shot.transform.up.x);
        Host.Hold(KeyCode.Space, KeyCode.K);
        Host.Run(20);
        // Holding both keys for 20 frames still leaves one shot and no power-up, so the shoot rate
        // blocks both kinds of fire.
        Assert.Single(Object.FindObjectsOfType<BulletMovement>());
        Assert.Empty(Object.FindObjectsOfType<BulletPowerUp>());
        Near(0.8f + 20 * 20 * Time.deltaTime, shot.transform.position.x);
        Host.Hold(KeyCode.K);
        Host.Run(10);
        var chicken = Assert.Single(Object.FindObjectsOfType<BulletPowerUp>());
        Near(0.8f + 4 * 60 * Time.deltaTime, chicken.transform.position.x);
        Host.Hold();
        Host.Run(215);
        // The shot dates from the first frame, so it has lived 246 frames here and must be gone by
        // 256, bracketing its 5 s lifetime.
        Assert.True(shot != null);
        Host.Run(10);
        Assert.True(shot == null);
    }

    [Fact]
    public void LosingCostsTheBarAndAtZeroTheGameEndsOnce()
    {
        var ship = Program.Ship();
        ship.explosion = Counted("Explosion");
        var screen = Program.GameManager();
        Host.Run();
        ship.Lose();
        Assert.Equal(80, ship.healthBar.slider.value);
        Assert.Equal(ship.healthBar.gradient.Evaluate(0.8f), ship.healthBar.fill.color);
        var log = new StringWriter();
        System.Console.SetOut(log);
        for (int i = 0; i < 4; i++)
        {
            ship.Lose();
        }
        // The game-over screen stays hidden right after the fifth loss and shows only once frames
        // run.
        Assert.False(screen.gameObject.activeSelf);
        Host.Run(5);
        Assert.True(Player1.gameOver);
        Assert.True(ship.GO.activeSelf && screen.gameObject.activeSelf);
        Assert.Equal("GAME OVER", log.ToString().Trim());
        Assert.Equal(1, Count("Explosion"));
        Assert.True(ship == null);
    }
}
