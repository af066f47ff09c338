/*
 * Spins an object clockwise at 40 degrees per second while it drifts at a constant velocity, and
 * wraps it to the opposite edge when it passes xLimit or yLimit.
 */
using UnityEngine;

public class Gallina : MonoBehaviour
{
    public float xPos = 1;
    public float yPos = -2;

    public float xSpeed = 2.1f;
    public float ySpeed = 2.1f;

    public float xLimit = 9;
    public float yLimit = 4.7f;

    public bool randomSpeed;

    public bool asteroidBounce;
    // Start is called before the first frame update
    void Start()
    {
        if (randomSpeed == true)
        {
            // Each speed becomes a random value between its negative and its positive, e.g. 2.1
            // gives anything from -2.1 to 2.1.
            xSpeed = Random.Range(-xSpeed, xSpeed);
            ySpeed = Random.Range(-ySpeed, ySpeed);
        }
        xPos = transform.position.x;
        yPos = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward * -40f * Time.deltaTime);
        xPos = xPos + (xSpeed * Time.deltaTime);
        yPos = yPos + (ySpeed * Time.deltaTime);
        LimitsControl();
        transform.position = new Vector3(xPos, yPos, 0);
    }

    
    void LimitsControl()
    {
        // Example: with xLimit 9, an xPos of 9.03 jumps to -9 before the position is written.
        if (xPos > xLimit)
        {
            xPos = -xLimit;
        }
        else if (xPos < -xLimit)
        {
            xPos = xLimit;
        }

        if (yPos > yLimit)
        {
            yPos = -yLimit;
        }
        else if (yPos < -yLimit)
        {
            yPos = yLimit;
        }
    }
}
