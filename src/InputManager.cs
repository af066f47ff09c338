/*
 * Static input reads taken on each access: the movement axes, Space held for Fire and K held for
 * Fire2.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static float Vertical => Input.GetAxis("Vertical");
    public static float Horizontal => Input.GetAxis("Horizontal");

    public static bool Fire => Input.GetKey(KeyCode.Space);
    public static bool Fire2 => Input.GetKey(KeyCode.K);
}
