/*
 * Kills the player on contact. On a Player-tagged entry with the kill flag unset, it spawns the
 * kill effect at the Roller's position for one second and hides the player 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	
	GameManager hGameManager;

	public GameObject PlayerKillEffect;
	
	
	void Start () {
	
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
	}
	
	void Update () {

	}
	
	public void OnTriggerEnter2D (Collider2D other) {
	
		if (other.gameObject.tag == "Player")
		{
			if(!hGameManager.bIsKillPlayerSet())
			{
				// The flag is set before the coroutine starts, so a second trigger entry cannot
				// start another kill.
				hGameManager.SetKillPlayerFlag();

				StartCoroutine( KillPlayer() );
			}
		}
	}

	public IEnumerator KillPlayer()
	{	
		Vector3 playerPos = GameObject.Find("Roller").transform.position;

		GameObject _clone = Instantiate (PlayerKillEffect, playerPos , Quaternion.identity);

		Destroy(_clone, 1);

		yield return new WaitForSeconds(0.2f);

		hGameManager.HidePlayer();
	}	
}
