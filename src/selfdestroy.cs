/*
 * A one-shot TNT crate. A Player collision starts a coroutine that waits timeToDestroy seconds,
 * spawns a blast effect, then pushes and flags a Player within radius through the GameManager.
 * That Player is hidden after another timeToDestroy seconds, and then the crate is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class selfdestroy : MonoBehaviour
{
    public GameObject TNTKillEffect;
    public float timeToDestroy = 2.0f;
    public float radius = 5.0f;
    public float power = 10.0f;

	private GameManager hGameManager;
	private bool bTriggered;

    public void Start()
    {
		hGameManager = GameObject.Find ("GameManager").GetComponent (typeof(GameManager)) as GameManager;

    }

    /// <summary>
    /// One-shot version: the crate explodes once and is then destroyed; later touches start nothing.
    /// </summary>
    public IEnumerator OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && !bTriggered)
        {
            bTriggered = true;
            // With no colour change here, the default gives two seconds with no visible sign
            // between touch and blast.
            yield return new WaitForSeconds(timeToDestroy);
            var _clone = GameObject.Instantiate (TNTKillEffect, transform.position, Quaternion.identity);
		    GameObject.Destroy (_clone,2.0f);

            Vector3 TNT_Origin = this.transform.position;
            Collider2D[] colliders = Physics2D.OverlapCircleAll(TNT_Origin, radius);
            foreach (Collider2D hit in colliders)
            {
                if (hit.attachedRigidbody && hit.attachedRigidbody.gameObject.tag == "Player" && !hGameManager.bIsKillPlayerSet())
                {
		            hGameManager.SetKillPlayerFlag();
                    Vector3 dir = hit.attachedRigidbody.transform.position - TNT_Origin;
                    // The falloff matches SelfDestroyTNT: wearoff is 1 at the centre and 0 at the
                    // edge of radius.
                    float wearoff = 1 - (dir.magnitude / radius);
                    hit.attachedRigidbody.AddForce(dir.normalized * power * wearoff);
		            yield return new WaitForSeconds(timeToDestroy);
                    hGameManager.HidePlayer();
                }
            }
            // When a Player was hit, this runs only after the hiding delay, so with the default
            // the crate lasts about four seconds after the touch.
            Destroy(gameObject);
        }
    }
}
