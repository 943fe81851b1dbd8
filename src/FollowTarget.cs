using UnityEngine;

public class FollowTarget : MonoBehaviour {

public Transform target;
public Vector3 offset = new Vector3(0f, 0f, 0f);

private float currentHeight;
private float CameraX_axisThresold;
public LayerMask SplineLayer;

private GameManager hGameManager;
ballControl2d jsBallControl;
private float wantedHeight;

	void  Start (){
	
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;

		//get ref to ball js script
		jsBallControl = GameObject.Find("Roller").GetComponent(typeof(ballControl2d)) as ballControl2d;

		
		currentHeight = this.transform.position.y;

		CameraX_axisThresold = 0;

	}

	void  FixedUpdate (){
	}

	void  LateUpdate (){

		if(hGameManager.isGamePaused())
			return;

		// Early out if we don't have a target to follow
		if (!target)
			return;	


		//  Update the camera y-axis position
		wantedHeight = target.position.y + offset.y;

		// Time.time is the time since start, so after one second the lerp always snaps fully to
		// wantedHeight.
		float newHeight =  Mathf.Lerp(this.transform.position.y, wantedHeight, Time.time);

		
		this.transform.position = new Vector3(this.transform.position.x, newHeight, this.transform.position.z);


		float target_x_pos = target.position.x;

		// X follows the target exactly, but never goes left of the threshold.
		this.transform.position =new Vector3(target_x_pos,this.transform.position.y,this.transform.position.z);
		

		if (this.transform.position.x < CameraX_axisThresold)
			this.transform.position = new Vector3(CameraX_axisThresold,this.transform.position.y,this.transform.position.z);
	
		// -17.8 is the lowest y the camera may reach.
		if( this.transform.position.y < -17.8f)		
			this.transform.position = new Vector3(this.transform.position.x,-17.8f,this.transform.position.z);

	}
	
	/// <summary>
	/// Puts the camera at once over the target, at its x and its y plus offset.y; z is kept.
	/// </summary>
	public void SetBackCameraPositionNearToPlayer()
	{
		this.transform.position = new Vector3(target.position.x, target.position.y + offset.y, this.transform.position.z);
	}

	public void UpdateY_AxisPosition()
	{
		float newHeight = Mathf.Lerp(this.transform.position.y, wantedHeight, Time.deltaTime);
		
		
		this.transform.position = new Vector3(this.transform.position.x, newHeight, this.transform.position.z);
		
	}
	/// <summary>
	/// Sets the left limit 10.5 units right of the given value, e.g. 4 becomes 14.5.
	/// </summary>
	public void UpdateCameraX_axisThresold(float threshold)
	{
		CameraX_axisThresold = threshold+10.5f;	
	}
}
