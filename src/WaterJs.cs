/*
 * Sets the mass of a Player entering this trigger to 8; ballControl2d restores maxMass on resume.
 */
using UnityEngine;

[System.Serializable]
public class WaterJs : MonoBehaviour
{

    public void Start()
    {

    }

    public void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
            other.gameObject.GetComponent<Rigidbody2D>().mass = 8.0f;
    }
}
