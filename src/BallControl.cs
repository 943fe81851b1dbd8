using UnityEngine;
using UnityEngine.SceneManagement;

public class BallControl : MonoBehaviour {

public int jumpHeight = 2;

public float m_MovePower = 5;
public bool m_UseTorque = true;
public float m_MaxAngularVelocity = 10;

private bool jump;
private bool isFalling;
private float horizontalAxisInput;
private Rigidbody m_Rigidbody;
private Vector3 moveDirection;

	void Start () {

		m_Rigidbody = GetComponent("Rigidbody") as Rigidbody;
		
		m_Rigidbody.maxAngularVelocity = m_MaxAngularVelocity;

		isFalling = false;
		
	}
	
	void Update () {
		// Normalising makes the input exactly -1, 0 or 1, so the push never grows with the input
		// value.
		moveDirection = (horizontalAxisInput * Vector3.right).normalized; 

        // Both pushes are scaled by this frame's share of a physics step, so they do not depend
        // on the frame rate.
        if (m_UseTorque) {
            // The torque axis is turned 90 degrees from the movement, so the ball rolls in that
            // direction.
            m_Rigidbody.AddTorque(new Vector3(moveDirection.z, 0, -moveDirection.x) * m_MovePower * Time.deltaTime / Time.fixedDeltaTime);
        } else {
            m_Rigidbody.AddForce(moveDirection * m_MovePower * Time.deltaTime / Time.fixedDeltaTime);
        }

		// Input is cleared every frame, so buttons must call LeftInputKey or RightInputKey again
		// each frame.
		horizontalAxisInput = 0;

        //If I press Jump Key
		if( jump && !isFalling) 
		{
			// A velocity change ignores mass; jumping is possible again only once OnCollisionStay
			// clears isFalling.
			m_Rigidbody.AddForce(Vector3.up * jumpHeight, ForceMode.VelocityChange);
			isFalling = true;
			jump = false;
		}
	}

	//If the Player is on the ground set flag to enable him to jump again
	void OnCollisionStay()
	{
		isFalling = false;
	}

	public void JumpFlag()
	{
		jump = true;
	}

	public void LeftInputKey()
	{
		horizontalAxisInput = -1;
	}

	public void RightInputKey()
	{
		horizontalAxisInput = 1;
	}

	public void ResetInputJumpFlag()
	{
		jump = false;
	}

	public void ResethorizontalAxisInput()
	{
		horizontalAxisInput = 0;
	}
}
