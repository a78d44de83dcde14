/*
 * Drives the player with forces on its Rigidbody2D each frame, reading controller or keyboard axes
 * depending on the controller flag, and sets the Animator's State and Direction integers and a
 * looping footstep sound to match. Speed, velocity cap and jump force are used through current
 * values that change with the player's situation: water halves them and lowers gravity unless a
 * dive suit is carried, an enemy hit zeroes them for a few seconds, and a ladder removes gravity
 * and allows vertical force. Ladder, WaterLevel and this class's collision handler call the Set
 * methods that switch these modes.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [SerializeField] float movementSpeed;
    [SerializeField] float maxVelocity;
    [SerializeField] bool controller = true;
    /// <summary>
    /// Seconds of stun left after touching an enemy; any positive value freezes movement and
    /// jumping.
    /// </summary>
    [SerializeField] float enemyEffectTimer = 0f;

    float currentSpeed;
    float currentMaxVelocity;
    float halfSpeed;
    float halfMaxVelocity;
    bool byLadder = false;

    [SerializeField] float maxJumpforce;
    bool inWater = false;
    float jumpForce;

    Rigidbody2D rigid;
    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        GetComponent<AudioSource>().loop = true;
        // Half values are fixed here from the starting settings, so the water penalty is always
        // half of what Start saw.
        halfSpeed = movementSpeed/2f;
        halfMaxVelocity = maxVelocity/2f;
        currentMaxVelocity = maxVelocity;
        currentSpeed = movementSpeed;
        jumpForce = maxJumpforce;

        anim=GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // While stunned the current values are zeroed every frame; on the frame the timer reaches
        // zero they are restored and, if still in water, the water penalty is applied again. A 5 s
        // stun at 50 frames per second lasts 250 frames.
        if(enemyEffectTimer > 0f)
        {
            currentSpeed = 0f;
            currentMaxVelocity = 0f;
            jumpForce = 0f;

            enemyEffectTimer -= Time.deltaTime;

            if(enemyEffectTimer <= 0f)
            {
                currentSpeed = movementSpeed;
                currentMaxVelocity = maxVelocity;
                jumpForce = maxJumpforce;
                if(inWater)
                    SetPlayerInWater();
            }
        }

        if(controller)
        {
            // Climbing force is only added while upward speed is below half the current cap, e.g.
            // below 2 with a cap of 4.
            if (byLadder && rigid.velocity.y < (currentMaxVelocity/2f))
            {
                rigid.AddForce(new Vector2(0, Input.GetAxis("VerticalController") * currentSpeed/2f * Time.deltaTime));
                anim.SetInteger("State",3);
            }

            // The cap is checked before adding force, so one frame's push can carry speed slightly
            // past it.
            if(Mathf.Abs(rigid.velocity.x) < currentMaxVelocity)
                rigid.AddForce(new Vector2(Input.GetAxis("HorizontalController") * currentSpeed * Time.deltaTime, 0));


            // Near-zero vertical speed counts as grounded, which also holds at the top of a jump
            // and while hanging still on a ladder.
            if (Mathf.Abs(rigid.velocity.y) < 0.001f && Mathf.Abs(rigid.velocity.x) > 0.1f)
            {

                if(GetComponent<AudioSource>().isPlaying==false) 
                GetComponent<AudioSource>().Play();
                if(!byLadder)
                    anim.SetInteger("State", 1);

                if(rigid.velocity.x > 0.1f)
                    anim.SetInteger("Direction",0);
                else
                    anim.SetInteger("Direction",1); 
            }
            else{
                GetComponent<AudioSource>().Stop();
                if(!byLadder)
                    anim.SetInteger("State", 0);
                
                }


            // GetButton rather than GetButtonDown, so holding jump fires another impulse whenever
            // vertical speed drops near zero; during a stun the impulse is zero.
            if (Mathf.Abs(rigid.velocity.y) < 0.001 && Input.GetButton("JumpController") )
            {
                rigid.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                if(!byLadder)
                    anim.SetInteger("State",2);

                if(rigid.velocity.x > 0.1f)
                    anim.SetInteger("Direction",0);
                else
                    anim.SetInteger("Direction",1); 
            }
        }
        else
        {
            if (byLadder && rigid.velocity.y < (currentMaxVelocity/2f))
            {
                rigid.AddForce(new Vector2(0, Input.GetAxis("VerticalKeyboard") * currentSpeed/2f * Time.deltaTime));
                anim.SetInteger("State",3);
            }

            if(Mathf.Abs(rigid.velocity.x) < currentMaxVelocity)
                rigid.AddForce(new Vector2(Input.GetAxis("HorizontalKeyboard") * currentSpeed * Time.deltaTime, 0));


            if (Mathf.Abs(rigid.velocity.y) < 0.001f && Mathf.Abs(rigid.velocity.x) > 0.1f)
            {
                // In this branch the animator is only updated on the frame the footstep sound
                // starts.
                if(GetComponent<AudioSource>().isPlaying==false){
                GetComponent<AudioSource>().Play();
                    if(!byLadder)
                        anim.SetInteger("State", 1);

                    if(rigid.velocity.x > 0.1f)
                        anim.SetInteger("Direction",0);
                    else
                        anim.SetInteger("Direction",1); 
                }
                
            }
            else{
                GetComponent<AudioSource>().Stop();
                if(!byLadder)
                    anim.SetInteger("State", 0);
                
            }


            if (Mathf.Abs(rigid.velocity.y) < 0.001 && Input.GetButton("JumpKeyboard"))
            {
                rigid.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
                // Unlike the controller branch, State 2 is set here even on a ladder.
                anim.SetInteger("State",2);

                if(rigid.velocity.x > 0.1f)
                    anim.SetInteger("Direction",0);
                else
                    anim.SetInteger("Direction",1); 
            }
        }
    }

    public void SetPlayerInWater()
    {
        inWater = true;
        // The dive suit is checked once on entry, so picking one up while already in water does
        // not lift the penalty.
        if(!GetComponent<PlayerInventory>().GetInventory().Contains(Item.ItemType.DiveSuit))
        {
            currentSpeed = halfSpeed;
            currentMaxVelocity = halfMaxVelocity;
            GetComponent<Rigidbody2D>().gravityScale = 0.3f;
            jumpForce = maxJumpforce/2f;
        }
    }
    public void SetPlayerOutOfWater()
    {
        inWater = false;
        currentSpeed = movementSpeed;
        currentMaxVelocity = maxVelocity;
        // Gravity returns to 0 on a ladder, otherwise to 1.
        if(byLadder)
            GetComponent<Rigidbody2D>().gravityScale = 0f;
        else
            GetComponent<Rigidbody2D>().gravityScale = 1f;
        jumpForce = maxJumpforce;
    }
    public void SetPlayerByLadder(){
        byLadder = true;
        rigid.gravityScale = 0f;
    }
    public void SetPlayerAwayFromLadder()
    {
        byLadder = false;
        // Leaving a ladder restores the water gravity of 0.3 or the normal 1.
        if(inWater)
            rigid.gravityScale = 0.3f;
        else
            rigid.gravityScale = 1f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.CompareTag("Enemy"))
        {
            // Each hit restarts the stun at 5 seconds and removes the enemy.
            enemyEffectTimer = 5f;
            Destroy(collision.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
    }

}
