using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	//variables
	public bool triggerHittable = true;

	//methods
	/// <summary>
	/// Pushes this player away from the given point with the given force.
	/// </summary>
	public void OnKnockback(float force, Vector3 from)
	{
		Vector3 away = transform.position - from;
		GetComponent<Rigidbody>().AddForce(away.normalized * force);
	}
}
