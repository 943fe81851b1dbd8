/*
 * When a Player-tagged collider enters this trigger while the GameManager's kill flag is unset,
 * starts the Die coroutine of the EnemyMovementScript on this object or a parent.
 */
using UnityEngine;

public class DieSwitch : MonoBehaviour {

	GameManager hGameManager;

	void Start () {
	
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
	
	}
	
	void OnTriggerEnter2D (Collider2D other) {
	
		if (other.gameObject.tag == "Player")
		{
			if(!hGameManager.bIsKillPlayerSet())
			{
				EnemyMovementScript enemyMovementScript  = (EnemyMovementScript) transform.GetComponentInParent(typeof(EnemyMovementScript)); 

				StartCoroutine( enemyMovementScript.Die() );
			}
		}
	}
}
