/*
 * Keeps the cart's Rigidbody2D kinematic, so forces and gravity leave it still, except while a
 * Player touches it: contact turns physics on and separation turns it off again.
 */
using UnityEngine;

[System.Serializable]
public class cartMovement : MonoBehaviour
{
    public void Awake()
    {
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
    }
    public void Update()
    {

    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
    }
}
