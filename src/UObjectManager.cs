/*
 * Registers fusable objects under sequential IDs and settles collisions between them. A pair of
 * partners is scored and destroyed, then SpawnManager spawns the combined object; any other pair
 * plays the fail sound.
 */
using UnityEngine;
using System.Collections.Generic;


public class UObjectManager : MonoBehaviour 
{
	public List<UObjectAbstract> uobjects = new List<UObjectAbstract>();
	public int idIncrementor;

	private SpawnManager _spawnManager;

	public List<Vector2> hitList = new List<Vector2>();

	void Awake()
	{
		// GameManager creates and renames SpawnManager before it creates this object, so the name
		// lookup finds it.
		if(GameObject.Find("SpawnManager"))
			_spawnManager = GameObject.Find("SpawnManager").GetComponent<SpawnManager>();
	}
	// Use this for initialization
	void Start () {

	}

	public void RegisterUObject(UObjectAbstract uo)
	{
		uobjects.Add(uo);
		uo.ID = idIncrementor;
		idIncrementor++;
	}

	public void iveBeenHit(int casualtyID, int hitByID, Vector2 contactPoint)
	{
		//first i need to check if this combination has already fired
		if(hitList.Contains(new Vector2(casualtyID,hitByID))||hitList.Contains(new Vector2(hitByID,casualtyID)))
		{
			hitList.Clear();
			return;
		}
		else
		{
			hitList.Add(new Vector2(casualtyID,hitByID));
			handleCollision(casualtyID, hitByID, contactPoint);
		}

	}

	void handleCollision(int CID, int HBID, Vector2 contactPoint)
	{
		UObjectAbstract uo1 = null;
		UObjectAbstract uo2 = null;

		foreach(UObjectAbstract uoa in uobjects)
		{
			if(uoa.ID == CID)
			{
				uo1 = uoa;
			}
			if(uoa.ID == HBID)
			{
				uo2 = uoa;
			}
		}

		// Both IDs must be registered, or uo1 or uo2 stays null here; partners are matched by
		// name, not by reference.
		foreach (UObjectAbstract partner in uo1.partners)
		{
			if(partner != null)
			{
				if(partner.name == uo2.name)
				{
					string firstString = uo1.name;
					string secondString = uo2.name;

					if(uo1.lastTouched != null)
					{
						ScoreManager.instance.AddScore(uo1.lastTouched);
					}
					else if(uo2.lastTouched != null)
					{
						ScoreManager.instance.AddScore(uo2.lastTouched);
					}

					uobjects.Remove(uo1);
					uobjects.Remove(uo2);

					Destroy(uo1.gameObject);
					Destroy(uo2.gameObject);
					_spawnManager.spawnComboObject(firstString, secondString, contactPoint);
					return;
				}
			}
		}

		AudioManager.instance.playSound(AudioFile.ObjectFuseFail);
	}

	public void breakMe(string name, Vector3 position)
	{
		_spawnManager.SpawnStaticPrefab(name+"Broken", position);
	}


}
