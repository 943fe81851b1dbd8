/*
 * Hides the player half a second after a Player-tagged collider enters this trigger. Unity runs
 * this handler as a coroutine because it returns IEnumerator.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {
	
	GameManager hGameManager;

	void Awake () {
		
		if(hGameManager == null)
			hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}

	public IEnumerator OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.gameObject.tag == "Player")
		{
			yield return new WaitForSeconds(0.5f);
			hGameManager.HidePlayer();
		}
	}
}
