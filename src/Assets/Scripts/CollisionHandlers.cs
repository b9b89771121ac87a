/*
 * Provides a static ground test for any 2D collider against a layer mask.
 */
using UnityEngine;

public class CollisionHandlers : ScriptableObject
{
    public static bool IsGrounded(Collider2D collider, LayerMask groundLayer)
    {
        float extraspace = 0.1f;
        // Sweeps a box the size of the collider 0.1 units downward and returns true when it hits
        // the ground layer.
        return Physics2D.BoxCast(collider.bounds.center, collider.bounds.size, 0f, Vector2.down, extraspace, groundLayer);
    }
}
