/*
 * A reusable TNT crate. When a Player collides with it, a coroutine waits a second, turns the
 * sprite red, waits again, spawns a short-lived blast effect and checks everything within radius.
 * A Player body in range is pushed away, flagged for death through the GameManager found by name
 * in Start, and hidden after timeToDestroy seconds. The crate then hides itself, and two seconds
 * later ResetTNT_Param restores it and clears bTriggered so it can fire again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelfDestroyTNT : MonoBehaviour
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
    /// Unity runs this as a coroutine; a touch by the Player starts the countdown unless one is
    /// already running, until ResetTNT_Param readies the crate again.
    /// </summary>
    public IEnumerator OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && !bTriggered)
        {
            bTriggered = true;
            yield return new WaitForSeconds(1);
            // Zeroing green and blue leaves only the red and alpha channels, so the crate shows
            // red for the last second before the blast.
            Color tint = GetComponent<SpriteRenderer>().color;
            tint.g = 0;
            GetComponent<SpriteRenderer>().color = tint;
            tint = GetComponent<SpriteRenderer>().color;
            tint.b = 0;
            GetComponent<SpriteRenderer>().color = tint;
            yield return new WaitForSeconds(1);
            var _clone = GameObject.Instantiate (TNTKillEffect, transform.position, Quaternion.identity);
            GameObject.Destroy (_clone,2.0f);

            Vector3 TNT_Origin = this.transform.position;
            Collider2D[] colliders = Physics2D.OverlapCircleAll(TNT_Origin, radius);
            foreach (Collider2D hit in colliders)
            {
                // A hit counts only while bIsKillPlayerSet reports false, and SetKillPlayerFlag
                // runs first, so other colliders of the same Player are skipped once that flag
                // reads true.
                if (hit.attachedRigidbody && hit.attachedRigidbody.gameObject.tag == "Player" && !hGameManager.bIsKillPlayerSet())
                {
		            hGameManager.SetKillPlayerFlag();
                    Vector3 dir = hit.attachedRigidbody.transform.position - TNT_Origin;
                    // The push fades with distance: with the default radius 5 and power 10, a
                    // Player 2 units away gets wearoff 0.6 and a force of 6.
                    float wearoff = 1 - (dir.magnitude / radius);
                    hit.attachedRigidbody.AddForce(dir.normalized * power * wearoff);
		            yield return new WaitForSeconds(timeToDestroy);
                    hGameManager.HidePlayer();
                }
            }
            // Layer 10 and the hidden sprite last two seconds, until ResetTNT_Param puts the crate
            // back on layer 9.
            gameObject.layer = 10;
            GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(2);
            ResetTNT_Param();

        }
    }

    public void ResetTNT_Param()
    {
        Color tint = GetComponent<SpriteRenderer>().color;
        tint.g = 1;
        GetComponent<SpriteRenderer>().color = tint;
        tint = GetComponent<SpriteRenderer>().color;
        tint.b = 1;
        GetComponent<SpriteRenderer>().color = tint;
        gameObject.layer = 9;
        GetComponent<SpriteRenderer>().enabled = true;
        bTriggered = false;
    }
}
