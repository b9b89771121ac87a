/*
 * Moves the player, handles jumping with coyote time and ladder climbing, and counts pickups.
 * Update reads input and sets the jump velocity and the climb state. FixedUpdate then applies
 * horizontal speed and climb speed to the Rigidbody. The static fields pesoCounter, alive and won
 * are shared with AnimationHandler, LevelMove and SoundsManager. They outlive scene loads, which
 * is why Start resets them.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public float movSpeed = 8f;
    public float jumpPower = 12f;
    private readonly float coyoteTime = .2f;
    [SerializeField] private LayerMask groundLayer;
    [SerializeField] private BoxCollider2D collider2d;
    [SerializeField] private Rigidbody2D rigidBody2d;
    [SerializeField] private Text pesoText;
    
    public static int pesoCounter;
    public static bool alive = true;
    public static bool won;
    
    private float coyoteTimeCounter;
    private float horizontalAxis;
    private bool isLadder;
    private bool isClimbing;
    
    
    private void Start()
    {
        alive = true;
        won = false;
        pesoCounter = 49;
    }

    private void FixedUpdate()
    {
        //movement logic
        rigidBody2d.velocity = new Vector2(horizontalAxis * movSpeed, rigidBody2d.velocity.y);

        //escaladezinha
        if (isClimbing)
        {
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, movSpeed);
        }
    }

    private void Update()
    {
        horizontalAxis = Input.GetAxis("Horizontal");

        pesoText.text = pesoCounter.ToString();
        
        //coyote jump --->
        if (CollisionHandlers.IsGrounded(collider2d, groundLayer))
        {
            // The counter is refilled to 0.2 while grounded and decays after leaving the ground.
            // For example, 0.15 s after walking off a ledge it is 0.05, so a jump is still
            // allowed.
            coyoteTimeCounter = coyoteTime;
        }
        else
        {
            coyoteTimeCounter -= Time.deltaTime; 
        }

        if (Input.GetButtonDown("Jump") && coyoteTimeCounter > 0f)
        {
            rigidBody2d.velocity = new Vector2(rigidBody2d.velocity.x, jumpPower);
        }

        // Releasing jump while rising halves the upward speed, for example 12 to 6, for a shorter
        // hop. Zeroing the counter blocks a second jump in the remaining window.
        if (Input.GetButtonUp("Jump") && rigidBody2d.velocity.y > 0f)
        {
            rigidBody2d.velocity =  new Vector2(rigidBody2d.velocity.x, rigidBody2d.velocity.y * 0.5f);
            coyoteTimeCounter = 0f;
        }
        //<--- coyote jump
    
        //escaladezinha pt 2
        if (isLadder && Input.GetKey(KeyCode.W))
        {
            isClimbing = true;
        }
        else
        {
            isClimbing = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Peso"))
        {
            pesoCounter++;
            Destroy(collision.gameObject);       
        }
        
        if (collision.CompareTag("Escada"))
        {
            isLadder = true; //Sera necessario para a escaladezinha   
        }
        
        if (collision.CompareTag("Morte"))
        {
            alive = false;
            // alive stays false into scene 0, where SoundsManager reads it to play the death
            // sound.
            SceneManager.LoadScene(sceneBuildIndex: 0);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Escada"))
        {
            isLadder = false; //trabalho da escaladezinha pt 2
            // Climbing also stops here, since leaving the ladder must cut the upward override even
            // while W is held.
            isClimbing = false;
        }
    }
}
