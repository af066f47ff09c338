/*
 * Serializable group of four float limits named for the superior, inferior, left and right
 * borders.
 */
using UnityEngine;

[System.Serializable]
public struct Borders
{
    public float superiorBorder;
    public float inferiorBorder;
    public float leftBorder;
    public float rightBorder;

}
