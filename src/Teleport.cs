/*
 * Wraps the object to the opposite border when it passes one of the four borders. posX and posY
 * are read once, but position carries every change, so crossing a corner wraps both axes in the
 * same frame.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
    public Borders borders;
    void Update()
    {
        Vector3 position = transform.position;
        var posX = transform.position.x;
        var posY = transform.position.y;

        if (posX > borders.rightBorder)
        {
            position.x = borders.leftBorder;
            transform.position = position;
        }

        if (posX < borders.leftBorder)
        {
            position.x = borders.rightBorder;
            transform.position = position;
        }

        if (posY > borders.superiorBorder)
        {
            position.y = borders.inferiorBorder;
            transform.position = position;
        }

        if (posY < borders.inferiorBorder)
        {
            position.y = borders.superiorBorder;
            transform.position = position;
        }
    }
}
