/*
 * Sets the bPlayAnim parameter on the target object's Animator while a collider tagged Player is
 * inside this trigger, and clears it when that collider leaves.
 */
using UnityEngine;

public class AnimationPlayScript : MonoBehaviour {
	
	public  GameObject gTargetObject;
	private Animator  atargetanim;
	
	public void Start () {
		
		atargetanim  = (Animator) gTargetObject.GetComponent(typeof(Animator));
		
	}
	
	public void OnTriggerEnter2D (Collider2D other) {
	
		if (other.gameObject.tag == "Player")
		{
			atargetanim.SetBool("bPlayAnim", true);
		}
	}
	
	public void OnTriggerExit2D (Collider2D other) {
	
		if (other.gameObject.tag == "Player")
		{
			atargetanim.SetBool("bPlayAnim", false);
		}
	}
}
