/*
 * Drives the player ball. StartMoving and Jump only store input, and Update applies it each frame
 * unless the GameManager reports a pause. Update pushes the body sideways, casts three short rays
 * down to set grounded, sets the upward speed when a jump is held on the ground and caps
 * horizontal speed. OnPauseGame and OnResumeGame save and restore the body's motion around a
 * kinematic freeze, and ResetPauseStats clears that saved motion.
 */
using UnityEngine;

[System.Serializable]
public class ballControl2d : MonoBehaviour
{
    public int jumpHeight = 20;
    public float m_MovePower = 5;
    public bool m_UseTorque = true;
    public float m_MaxAngularVelocity = 10;
    public float maxSpeed = 12;
    public float maxMass = 3;

    private bool jump=false;
    private bool bgrounded = true;
    private bool bSideWall = false;
    private float horizontalAxisInput;


    private Rigidbody2D m_Rigidbody;
    private Vector2 moveDirection;
    private float hInput;


    private Vector3 pausedVelocity;
    private float pausedAngularVelocity;
    private float PlayerRadius;
    private bool gamePause = false;
    private GameManager hGameManager;

    public LayerMask GroundLayer;
    bool grounded;

    public void Start()
    {
		hGameManager = GameObject.Find ("GameManager").GetComponent (typeof(GameManager)) as GameManager;
        m_Rigidbody = GetComponent("Rigidbody2D") as Rigidbody2D;
        // The ground rays reach 0.1 past the collider's radius, so a radius of 0.5 gives rays 0.6
        // long from the centre.
        PlayerRadius = (gameObject.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).radius+ 0.1f;
        m_Rigidbody.angularVelocity =m_MaxAngularVelocity;
        m_Rigidbody.velocity = new Vector2(0,0);
        m_Rigidbody.mass = maxMass;
        bgrounded = false;
    }


    public void Update()
    {
        if (hGameManager.isGamePaused())
            return;
        moveDirection = horizontalAxisInput * Vector2.right;        
        // Any nonzero input gives full m_MovePower and zero input gives no force, so analogue
        // input has no gradation. The force is scaled by this frame's share of a physics step, so
        // the push per second does not depend on the frame rate.
        moveDirection.Normalize();
        m_Rigidbody.AddForce(moveDirection * m_MovePower * Time.deltaTime / Time.fixedDeltaTime);
        // Rays from the centre and 0.45 to either side mark the ball grounded when any one of them
        // hits GroundLayer, so a ledge under just one edge still counts.
        bool r = Physics2D.Raycast(transform.position,-Vector2.up,PlayerRadius,GroundLayer);
        Debug.DrawRay(transform.position, -Vector2.up, Color.red);
        Vector3 rayPoint = transform.position;
        rayPoint.x = rayPoint.x - 0.45f;
        bool r1 = Physics2D.Raycast(rayPoint, -Vector2.up, PlayerRadius, GroundLayer);
        Debug.DrawRay(rayPoint, -Vector2.up, Color.red);
        rayPoint = transform.position;
        rayPoint.x = rayPoint.x + 0.45f;
        bool r2 = Physics2D.Raycast(rayPoint, -Vector2.up, PlayerRadius, GroundLayer);
        Debug.DrawRay(rayPoint, -Vector2.up, Color.red);
        if (r1 == true || r2 == true || r == true) {
            grounded = true;
        }
        else {
            grounded = false;
        }
        float oldYvelocity;
		// Vertical speed is set, not added, so a jump starts at jumpHeight whatever the fall
		// speed, and it is set again on every grounded frame while jump stays true.
		if (jump==true && grounded==true){
			Vector2 jumpVelocity = m_Rigidbody.velocity;
			jumpVelocity.y = jumpHeight;
			m_Rigidbody.velocity = jumpVelocity;
		}
        // The whole vector is scaled to maxSpeed and the old vertical speed put back, so x ends at
        // or under the cap: velocity (15, 5) scales to about (11.38, 3.79) and then becomes
        // (11.38, 5).
        if (Mathf.Abs(m_Rigidbody.velocity.x) > maxSpeed) {
            oldYvelocity = m_Rigidbody.velocity.y;
            m_Rigidbody.velocity = m_Rigidbody.velocity.normalized * maxSpeed;
            Vector2 clampedVelocity = m_Rigidbody.velocity;
            clampedVelocity.y = oldYvelocity;
            m_Rigidbody.velocity = clampedVelocity;
        }
    }

    public void StartMoving(float horizonalInput)
    {
        horizontalAxisInput = horizonalInput;
    }

    public void Jump(bool JumpInput)
    {
        jump = JumpInput;
    }

    public void OnPauseGame()
    {
        pausedVelocity = m_Rigidbody.velocity;
        pausedAngularVelocity = m_Rigidbody.angularVelocity;

        gamePause = true;
        m_Rigidbody.isKinematic = true;
    }

    public void OnResumeGame()
    {
        gamePause = false;
        m_Rigidbody.isKinematic = false;
        m_Rigidbody.velocity = pausedVelocity;
        m_Rigidbody.angularVelocity = pausedAngularVelocity;
        // Mass goes back to maxMass here, undoing the mass of 8 that WaterJs sets.
        m_Rigidbody.mass = maxMass;
    }

    // Called on respawn: the body was made kinematic when the player was hidden, so it is freed
    // again with no motion left over.
    public void OnResetForces_Level()
    {
        m_Rigidbody.velocity = new Vector2(0,0);
        m_Rigidbody.angularVelocity = 0;
        m_Rigidbody.isKinematic = false;
    }

    /// <summary>
    /// With these zeroed, the next OnResumeGame restores a body at rest.
    /// </summary>
    public void ResetPauseStats()
    {
        pausedVelocity = new Vector3(0,0,0);
        pausedAngularVelocity=0;

    }
    public bool getPlayerOnGroundStatus() {
        return grounded;
    }

}
