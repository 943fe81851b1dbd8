/*
 * Marks a checkpoint: the red arrow shows until the player enters, then the green one. When the
 * player leaves, the parent's position is stored in PlayerPrefs and the GameManager as the respawn
 * point, and the parent's name is passed on. Level colliderIndex is then unlocked, and index 15
 * loads the IndustrialZone scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class FinishPoint : MonoBehaviour {

	public GameObject RedArrow;
	public GameObject GreenArrow;
	public int colliderIndex;

	GameManager hGameManager;

	public void Awake()
	{
		RedArrow.SetActive(true);
		GreenArrow.SetActive(false);

		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
	}
	
	void Update () {
		
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			RedArrow.SetActive(false);
			GreenArrow.SetActive(true);

		}
	}
	
	public void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			Vector3 respawnPosition = transform.parent.position;

			PlayerPrefs.SetFloat("RespwanPositionX", respawnPosition.x);
			PlayerPrefs.SetFloat("RespwanPositionY", respawnPosition.y);
			PlayerPrefs.SetFloat("RespwanPositionX1", respawnPosition.x);
			PlayerPrefs.SetFloat("RespwanPositionY1", respawnPosition.y);

			hGameManager.UpdateRespwanPosition(respawnPosition);
			hGameManager.UpdateNewMarkName(transform.parent.name);
			
			hGameManager.UnlockLevel(colliderIndex);

			if(colliderIndex == 15)
			{
				// The level index is written to PlayerPrefs before the scene load, so it can be
				// read after the switch.
				PlayerPrefs.SetInt("PlayerLoadLevel", colliderIndex);
				SceneManager.LoadScene("IndustrialZone");
			}


		}
	}
}
