using UnityEngine;

/// <summary>
/// Every throwable object: it registers with the UObjectManager and reports each object it touches.
/// </summary>
public abstract class UObjectAbstract : MonoBehaviour 
{
	//variables
	public int ID;
	public UObjectAbstract[] partners;
	public string lastTouched;

	private UObjectManager uObjectManager;

	//methods
	void Start()
	{
		uObjectManager = GameObject.Find("UObjectManager").GetComponent<UObjectManager>();
		uObjectManager.RegisterUObject(this);
	}

	void OnTriggerEnter(Collider other)
	{
		// Both objects of a hit report it; UObjectManager drops the second report.
		UObjectAbstract hit = other.GetComponent<UObjectAbstract>();
		if(hit != null)
		{
			uObjectManager.iveBeenHit(ID, hit.ID, transform.position);
		}
	}

	public abstract void OnThrown(Vector2 push, int thrower);
}
