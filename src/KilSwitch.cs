/*
 * On a Player-tagged entry with the kill flag unset, sets the flag and starts the KillPlayer
 * coroutine of the EnemyMovementScript on this object or a parent.
 */
using UnityEngine;

public class KilSwitch : MonoBehaviour {

	GameManager hGameManager;
	
	void Start () {
	
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter2D (Collider2D other) {
	
		if (other.gameObject.tag == "Player")
		{
			if(!hGameManager.bIsKillPlayerSet())
			{
				
				hGameManager.SetKillPlayerFlag();

				EnemyMovementScript enemyMovementScript  = (EnemyMovementScript) transform.GetComponentInParent(typeof(EnemyMovementScript)); 

				StartCoroutine( enemyMovementScript.KillPlayer() );
			}
		}
	}
}
