using UnityEngine;

[System.Serializable]
public class HUD_CurrencyCollider : MonoBehaviour
{
    private SoundManager hSoundManagerScript;
	private GameManager hGameManager;

    private ParticleSystem coinParticles;
    private bool bCollected;

    //initialize the reference to the sound manager and particles
    public virtual void Start()
    {
        hSoundManagerScript = GameObject.Find("SoundManager").GetComponent(typeof(SoundManager)) as SoundManager;
		hGameManager = GameObject.Find("GameManager").GetComponent(typeof(GameManager)) as GameManager;
        coinParticles = GetComponent(typeof(ParticleSystem)) as ParticleSystem;
    }

    //called when player collider collides with currency collider, since currency collider is trigger
    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player" && !bCollected)
        {
            // Set at once, so another Player trigger entry while the coin waits to be destroyed
            // adds nothing.
            bCollected = true;
            coinParticles.Play();
            hSoundManagerScript.playSound(PowerupSounds.CurrencyCollection);

			hGameManager.updateCurrencyUnits(50); 
            // The delay gives the particles and sound half a second to play before the coin's
            // parent object, and this collider with it, is removed.
            Destroy(transform.parent.gameObject, .5f);
        }
    }

    public virtual void Update() { }
}
