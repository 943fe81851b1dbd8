/*
 * Keeps a hinged gear moving between y 0 and y -10. At either bound it snaps the position onto
 * that bound and reverses the hinge motor: -100 at the top, 100 at the bottom.
 */
using UnityEngine;

public class GearScript : MonoBehaviour {
	
	private HingeJoint2D hingeJoint2D;
	
	void Start () {
		
		hingeJoint2D = GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
	}
	
	void Update () {

			if(transform.position.y >= 0)
			{
				GetComponent<Rigidbody2D>().isKinematic = true;
				
				transform.position = new Vector3 (transform.position.x,0,transform.position.z);

				// JointMotor2D is a struct, so the copy must be assigned back to the hinge for the
				// new speed to take effect.
				JointMotor2D jointSpeed = hingeJoint2D.motor;
				jointSpeed.motorSpeed =-100;
				hingeJoint2D.motor = jointSpeed;

				GetComponent<Rigidbody2D>().isKinematic = false;
			}
			else if(transform.position.y <= -10)
			{
				
				GetComponent<Rigidbody2D>().isKinematic = true;
				
				transform.position = new Vector3 (transform.position.x,-10,transform.position.z);

				JointMotor2D jointSpeed = hingeJoint2D.motor;
				jointSpeed.motorSpeed =100;
				hingeJoint2D.motor = jointSpeed;
				
				GetComponent<Rigidbody2D>().isKinematic = false;
			}
	}
}
