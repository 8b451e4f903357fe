using UnityEngine;

/// <summary>
/// The throwable object the object prefabs carry.
/// </summary>
public class UObject : UObjectAbstract 
{
	//methods
	public override void OnThrown(Vector2 push, int thrower)
	{
		GetComponent<Rigidbody>().velocity = push;
	}
}
