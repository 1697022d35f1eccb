/*
 * Moves and turns a Rigidbody character either from keyboard and mouse (pccontrol) or from the
 * cross-platform virtual axes, and feeds Forward and Turn values to its Animator. FixedUpdate
 * builds a camera-relative move vector, reads new axes, and moves the character by setting
 * transform.position directly. Turning follows the mouse's hit on the floor or a right stick. A
 * linecast repeated every 0.1 s updates grounded, which Gravity needs before it jumps, and landing
 * zeroes velocity. MakeMovementSlower switches walking speed and, while shooting, stops mobile
 * movement from turning the character.
 */
using UnityEngine;

public class PlayerMovementNew : MonoBehaviour
{
    public float walkSpeed =5f;
    public float rotationspeed =300f;
    public float rotationspeedPC=4f;
    private Vector3 movement;
    private Animator anim;
    private float camRayLength = 100f;
    private int floorMask;
    private Rigidbody rb;

    public bool pccontrol;

    public bool joyStickTurn;
    public Transform groundedEnd;
    public Transform groundStart;
    public float deadzone = 0.25f;
    public bool grounded = true;
    public float gravity = 3f;
    public float jumpSpeed = 1f;
    float h;
    float v;
    float hr;
    float vr;

    // MANO
    Transform cam;
    Vector3 camForward;
    Vector3 move;
    Vector3 moveInput;
    public float forwardAmount;
    public float turnAmount;
    public float ObjectsRotation;
    Vector3 localMove;
    public float distance;
    public AudioMana audioMana;
    public TutorialManagerDay0 tutorialM;

    bool ore;

    bool Shooting;

    void Awake () 
    {
        // Mouse floor raycasts and ground checks use only the Shootable layer.
        floorMask = LayerMask.GetMask ("Shootable");
        anim = GetComponent<Animator> ();
        cam = Camera.main.transform;
        rb = GetComponent<Rigidbody> ();
        // Ground checks run ten times a second rather than every frame, so grounded can lag by up
        // to 0.1 s.
        InvokeRepeating ("Raycasting", 0.1f, 0.1f);

        if (pccontrol) 
        {
            // PC mode walks at 8, the same value MakeMovementSlower restores for it.
            walkSpeed = 8f;
        }
    }

    void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Gravity ();
        }

        if(rb.IsSleeping ())
        {
            rb.WakeUp ();
        }
    }

    void FixedUpdate ()
    {


        ObjectsRotation = transform.rotation.eulerAngles.y;
        if(cam != null)
        {
            // The camera's up vector, flattened to y = 0 and normalized, serves as forward.
            camForward = Vector3.Scale (cam.up, new Vector3 (1, 0, 1)).normalized;
            // h and v still hold the values read in the previous step, because new axes are read
            // further down, so move lags input by one physics step.
            move = v * camForward + h * cam.right;
        }
        else
        {
            move = v * Vector3.forward + h * Vector3.right;
        }

        // Diagonal input such as (1,1) has length about 1.41 and is scaled down to 1.
        if (move.magnitude > 1)
            move.Normalize ();

        if (pccontrol) 
        {
            h = Input.GetAxisRaw ("Horizontal");
            v = Input.GetAxisRaw ("Vertical");
            if(joyStickTurn)
            {
                hr  = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("HorizontalR");
                vr  = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("VerticalR");

            }

            if (h != 0f || v != 0f) 
            {
                // Move uses move only for the animator values; the actual step is (h,0,v) along
                // world axes, not camera-relative.
                Move (h, v, move);
            } 
            else if(forwardAmount !=0 || turnAmount != 0)
            {
                // With no input the animator targets drop to zero, so the blend goes back to idle.
                forwardAmount=0;
                turnAmount=0;
            }

            if(joyStickTurn)
            {
            if (hr != 0f || vr != 0f) 
            {
                TurningMobile(hr,vr);
            }
            }
            else
            {
                Turning ();
            }

        }
        else
        {
            h = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("Horizontal");
            v  = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("Vertical");
            hr  = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("HorizontalR");
            vr  = UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxisRaw("VerticalR");
            if (h != 0f || v != 0f) 
            {
                MoveMobile(h,v, move);
            } 
            else if(forwardAmount !=0 || turnAmount != 0)
            {
                forwardAmount=0;
                turnAmount=0;
            }
            if (hr != 0f || vr != 0f) 
            {
                TurningMobile(hr,vr);
            }
        }

        // The 0.1 s damp time eases each parameter toward its target instead of jumping.
        anim.SetFloat ("Forward", forwardAmount, 0.1f, Time.deltaTime);
        anim.SetFloat ("Turn", turnAmount, 0.1f, Time.deltaTime);
    }


    void Move (float h, float v, Vector3 move)
    {
        if (move.magnitude > 1)
            move.Normalize ();
        moveInput = move;

        ConvertMoveInput ();
        movement.Set (h, 0, v);
        // Normalizing gives the same speed for any nonzero input, e.g. 8 × 0.02 = 0.16 units per
        // step in PC mode.
        movement = movement.normalized * walkSpeed * Time.deltaTime;

        transform.position = transform.position + movement;

    }

    void ConvertMoveInput ()
    {
        // Moving to local space turns the world move into turnAmount (sideways) and forwardAmount
        // (ahead) relative to the facing, so moving straight back gives forward -1.
        localMove = transform.InverseTransformDirection (moveInput);
        turnAmount = localMove.x;
        forwardAmount = localMove.z;
    }

    void Turning ()
    {
        Ray camRay = Camera.main.ScreenPointToRay (Input.mousePosition);
        RaycastHit floorHit;

        if (Physics.Raycast (camRay, out floorHit, camRayLength, floorMask)) 
        {
            Vector3 playerToMouse = floorHit.point - transform.position;
            playerToMouse.y = 0f;
            // y is zeroed so the character only turns about the vertical axis.
            Quaternion newRotation = Quaternion.LookRotation (playerToMouse);
            // With rotationspeedPC 4 and a 0.02 step, each step covers 8% of the remaining angle.
            transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime * rotationspeedPC);
        }
    }


    public void MakeMovementSlower(int state)
    {
        // State 0 means shooting: lower speed (3.5 on mobile, 5.59 on PC) and no facing toward
        // movement in MoveMobile; any other value restores 5 and 8.
        if (state == 0) 
        {
            Shooting = true;
            if (!pccontrol) 
            {
                walkSpeed = 3.5f;
            } 
            else 
            {
                walkSpeed = 5.59f;
            }
        }
        else 
        {
            Shooting = false;
            if (!pccontrol) 
            {
                walkSpeed = 5f;
            } 
            else 
            {
                walkSpeed = 8f;
            }
        }
    }

    void MoveMobile (float h, float v, Vector3 move) 
    {
        if (move.magnitude > 1)
            move.Normalize ();
        moveInput = move;

        ConvertMoveInput ();
        movement.Set (h, 0, v);

	    // Input under the deadzone counts as none; above it, 0.25..1 is remapped to 0..1, e.g.
	    // 0.625 gives (0.625 - 0.25) / 0.75 = 0.5.
	    if(movement.magnitude < deadzone)
	    {
		    movement = Vector3.zero;
	    }
	    else
	    {
		    movement = movement.normalized * ((movement.magnitude - deadzone) / (1 - deadzone)); 
	    }

        // distance scales the step; at 0 the character does not move.
        movement = movement * walkSpeed * distance * Time.deltaTime;


        transform.position = transform.position + movement;
        // Each step turns 20% of the remaining angle toward the direction of travel, unless
        // shooting.
        if(!Shooting && movement != Vector3.zero)
        {
            Quaternion toRotation = Quaternion.LookRotation( movement, Vector3.up );
            transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, 0.2f);
        }
    }

    void TurningMobile(float hr, float vr)
    {
        Vector3 movRook = new Vector3 (hr, 0f, vr);
        // A right stick under the deadzone is ignored; otherwise only its direction matters, so it
        // is not rescaled.
        if(movRook.magnitude < deadzone)
        {
            movRook = Vector3.zero;
        }

        if(movRook != Vector3.zero)
        {
            Quaternion toRotation = Quaternion.LookRotation( movRook, Vector3.up );
                transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, 0.2f);
        }

    }

    public void Gravity ()
    {
        // Jumps only if the last linecast found ground.
        if (grounded) 
        {
            anim.SetBool ("jump", true);
            tutorialM.DisableJumpButtonTImg();

            audioMana.PlayFx (2);
            Vector3 vel = rb.velocity;
            // Only the vertical velocity is replaced; the horizontal velocity is kept.
            vel.y = jumpSpeed;
            rb.velocity = vel;
            // The jump flag on the animator is cleared 0.25 s later.
            Invoke ("AteJumpAnim", 0.25f);
        }
    }

    void AteJumpAnim () 
    {
        anim.SetBool ("jump", false);
    }

    void Raycasting () 
    {
        // 1 << layer builds a mask for the Shootable layer only; grounded is true when the line
        // from groundStart to groundedEnd hits that layer.
        grounded = Physics.Linecast (groundStart.position, groundedEnd.position , 1 << LayerMask.NameToLayer ("Shootable"));

        // ore records being in the air, so the landing branch runs once per landing.
        if (!grounded && !ore) 
        {
            ore = true;
        } 
        else if(grounded && ore) 
        {
            ore = false;

            // On landing the whole velocity is zeroed, stopping any leftover fall or slide, but
            // only on a non-kinematic body.
            if(!rb.isKinematic)
            {
                rb.velocity = Vector3.zero;
            }
        }
    }

}
