/*
 * Moves an enemy back and forth along its local x axis and kills it when it is squeezed. Each
 * Update casts four short rays against GroundLayer. Walls on both sides, or floor and ceiling
 * together, start Die and disable the script. A single wall, or reaching ±MaxDistance, turns it
 * around. DieSwitch starts Die and KilSwitch starts KillPlayer from their triggers.
 */
using UnityEngine;
using System.Collections;

public class EnemyMovementScript : MonoBehaviour 
{

	public float m_MovePower;
	public float MaxDistance;

	private float RayDistance;
	
	public LayerMask GroundLayer;

	public GameObject EnemyKillEffect;
	public GameObject PlayerKillEffect;
	
	private Rigidbody2D m_Rigidbody;
	private float m_MoveDirection = 1;

	private float move;
	
	GameManager hGameManager;
	
	void Start () 
	{
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;

		// move keeps the configured speed, which each turning branch writes back into m_MovePower.
		move = m_MovePower;
		RayDistance = 1.2f;
		
		m_Rigidbody = GetComponent("Rigidbody2D") as Rigidbody2D;
	}


	void Update ()
	{
		MoveEnemy();		
	}
	
	public void MoveEnemy()
	{
		// Each ray reaches RayDistance (1.2) units into GroundLayer; the DrawRay calls only show
		// unit-length rays in the editor.
		bool leftbool = Physics2D.Raycast(transform.position, -Vector2.right, RayDistance, GroundLayer);
		Debug.DrawRay(transform.position, -Vector2.right,Color.red);
		bool rightbool= Physics2D.Raycast(transform.position, Vector2.right, RayDistance, GroundLayer);
		Debug.DrawRay(transform.position, Vector2.right,Color.red);
		bool downbool = Physics2D.Raycast(transform.position, -Vector2.up, RayDistance, GroundLayer);
		Debug.DrawRay(transform.position, -Vector2.up,Color.red);
		bool upbool = Physics2D.Raycast(transform.position, Vector2.up, RayDistance, GroundLayer);
		Debug.DrawRay(transform.position, Vector2.up,Color.red);
	
		// Both-sided contact is tested before the single-wall cases, which would otherwise just
		// turn the enemy around.
		if(leftbool == true && rightbool != false)
		{
			m_MovePower = 0;
			
			// The script is then disabled, so Die is started once and not again every frame while
			// squeezed.
			StartCoroutine( Die() );
			enabled = false;

		}
		else if(downbool == true && upbool != false)
		{
			m_MovePower = 0;
			
			StartCoroutine( Die() );
			enabled = false;
		}
		else if(rightbool == true)
		{
			// A wall on the right sends the enemy left (-1); a wall on the left sends it right.
			m_MovePower = move;
			m_MoveDirection = -1;
		}
		else if(leftbool == true)
		{
			m_MovePower = move;
			m_MoveDirection = 1;
		}
		else if(transform.localPosition.x >= MaxDistance)
		{
			// With no wall hit, the bounds on localPosition.x turn it: with MaxDistance 3 it
			// reverses at x 3 and at x -3. Between the bounds the direction stays as it was.
			m_MovePower = move;
			m_MoveDirection = -1;
		}
		else if(transform.localPosition.x <= -MaxDistance)
		{
			m_MovePower = move;
			m_MoveDirection = 1;
		}

		// Distance is speed times direction times frame time, so power 2 at 0.02 s per frame moves
		// 0.04 units.
		transform.Translate(Vector2.right * m_MovePower*m_MoveDirection* Time.deltaTime);	
	}
	
	public IEnumerator Die()
	{			
		// Makes the parent's Rigidbody2D kinematic so physics stops moving it, then shows the kill
		// effect for one second. It destroys the parent 0.2 seconds later, and this enemy goes
		// with it.
		GameObject EnemyParent = transform.parent.gameObject;

		Rigidbody2D enemyRigidbody = EnemyParent.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D;

		enemyRigidbody.isKinematic = true;

		GameObject _clone = Instantiate (EnemyKillEffect, transform.position, Quaternion.identity);

		Destroy(_clone, 1);

		yield return new WaitForSeconds(0.2f);

		Destroy(transform.parent.gameObject);

	}

	public IEnumerator KillPlayer()
	{	

		// Same steps as Enemy.KillPlayer: the effect appears at the Roller's position, and the
		// player is hidden after 0.2 seconds.
		Vector3 playerPos =  GameObject.Find("Roller").transform.position;

		GameObject _clone = Instantiate (PlayerKillEffect, playerPos , Quaternion.identity);

		Destroy(_clone, 1);

		yield return new WaitForSeconds(0.2f);
		
		hGameManager.HidePlayer();
		
	}	
	
	public void SetMovePower(float moveEnemyPower)
	{
		// Both fields change, so the new speed applies now and again after each turn.
		move = moveEnemyPower;
		m_MovePower = moveEnemyPower;	
	}
	
	public void SetMaxDistance(float moveEnemyDistance)
	{
		MaxDistance = moveEnemyDistance;	
	}
}
