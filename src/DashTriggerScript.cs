/*
 * While this player's triggerHittable is set, touching another player's collider named
 * "DashTrigger" knocks that player back with dashDamage from here.
 */
using UnityEngine;

public class DashTriggerScript : MonoBehaviour 
{
	private PlayerController playerController;
	public float dashDamage = 400;

	void Start () 
	{
		playerController = GetComponentInParent<PlayerController>();

	}

	void OnTriggerEnter(Collider other)
	{

		if(playerController.triggerHittable)
		{
			if(other.name == "DashTrigger")
			{
				other.GetComponentInParent<PlayerController>().OnKnockback(dashDamage, this.transform.position);
			}
		}
	}	
}
