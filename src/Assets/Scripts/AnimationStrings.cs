/*
 * Holds the Animator parameter names as static strings, so scripts share one spelling.
 */
using UnityEngine;

public class AnimationStrings : MonoBehaviour
{
    public static string Jump = "Jump";
    public static string IsGrounded = "IsGrounded";
    public static string IsRunning = "IsRunning";
    public static string Transformed = "Transformed";
}
