/*
 * Drives the player's Animator and sprite facing each frame from shared game state and input. It
 * reads the static pickup counter from PlayerController, the ground test from CollisionHandlers
 * and the horizontal axis, and writes the matching Animator bools keyed by AnimationStrings. It
 * reads input on its own, separately from PlayerController.
 */
using UnityEngine;

public class AnimationHandler : MonoBehaviour
{
    [SerializeField] private LayerMask groundLayer;
    [SerializeField] private Collider2D collider2d;
    [SerializeField] private Animator animator;
    [SerializeField] private SpriteRenderer spriteRenderer;

    private bool transformed;
    private float horizontalAxis;
    
    private void Update()
    {
        horizontalAxis = Input.GetAxis("Horizontal");

        //transformation handler
        if (PlayerController.pesoCounter == 50)
        {
            transformed = true;
        }
        else
        {
            transformed = false;
        }

        if (transformed)
        {
            animator.SetBool(AnimationStrings.Transformed, true);
        }
        else
        {
            animator.SetBool(AnimationStrings.Transformed, false);
        }

        //floor handler
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            animator.SetBool(AnimationStrings.IsGrounded, true);
        }
        else
        {
            animator.SetBool(AnimationStrings.IsGrounded, false);
        }

        //movement handler, vira o sprite pra direcao que ele esta andando
        switch (horizontalAxis)
        {
            case > 0.1f:
                spriteRenderer.flipX = false;
                animator.SetBool(AnimationStrings.IsRunning, true);
                break;
            case < -0.1f:
                spriteRenderer.flipX = true;
                animator.SetBool(AnimationStrings.IsRunning, true);
                break;
            default:
                animator.SetBool(AnimationStrings.IsRunning, false);
                break;
        }

        //pulinho da morte
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer) &&
            Input.GetButtonDown("Jump"))
        {
            animator.SetBool(AnimationStrings.Jump, true);
        }
        else
        {
            animator.SetBool(AnimationStrings.Jump, false);
        }
    }
}
