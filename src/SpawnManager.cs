/*
 * Spawns fused objects from a table of combination strings and named prefabs, placing each one
 * under the object tagged SpawnPoint, which must exist. spawnComboObject looks up a pair of names
 * and calls SpawnPrefab for one result or SpawnPrefabs for several; each spawned object gets a
 * random push through OnThrown.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnManager : MonoBehaviour 
{
	/// <summary>
	/// Each entry holds a result name, one separator character, the pair "A,B" and, as its final
	/// character, a count digit that int.Parse must accept.
	/// </summary>
	public List<string> comboList = new List<string>();
	public List<GameObject> uobjectPrefabs = new List<GameObject>();
	public List<GameObject> sobjectPrefabs = new List<GameObject>();

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void spawnComboObject(string UObj1name, string UObj2name, Vector2 collisionPoint)
	{
		string thisCombo1 = UObj1name + "," + UObj2name;
		string thisCombo2 = UObj2name + "," + UObj1name;

		// Trace: entry "R,A,B,2" matches names A and B at index 2, giving Substring(0,1) "R" and
		// count 2, so two R objects spawn. Only the first matching entry is used, and either name
		// order matches.
		foreach(string comboString in comboList)
		{
			if(comboString.IndexOf(thisCombo1)>= 0)
			{	
				int thisAmount = int.Parse(comboString.Substring(comboString.Length-1, 1));
				if(thisAmount <2)
				{
					SpawnPrefab(comboString.Substring(0, comboString.IndexOf(thisCombo1)-1), collisionPoint);
				}
				else
				{
					SpawnPrefabs(comboString.Substring(0, comboString.IndexOf(thisCombo1)-1), collisionPoint, thisAmount);
				}
				
				break;
			}
			else if(comboString.IndexOf(thisCombo2)>= 0)
			{
				int thisAmount = int.Parse(comboString.Substring(comboString.Length-1, 1));
				if(thisAmount <2)
				{
					SpawnPrefab(comboString.Substring(0, comboString.IndexOf(thisCombo2)-1), collisionPoint);
				}
				else
				{
					SpawnPrefabs(comboString.Substring(0, comboString.IndexOf(thisCombo2)-1), collisionPoint, thisAmount);
				}
				break;
			}
		}
	}

	public void SpawnPrefab(string name, Vector2 where)
	{
		foreach(GameObject prefab in uobjectPrefabs)
		{
			if(prefab.name == name)
			{
				// Each axis of the push is drawn from -0.5 to 0.5; an unmatched name spawns
				// nothing and plays no sound.
				float fx = Random.Range(-0.5f,0.5f);
				float fy = Random.Range(-0.5f,0.5f);
				AudioManager.instance.playSound(AudioFile.ObjectFuse);
				GameObject instance = Instantiate(prefab, where,Quaternion.identity) as GameObject;
				instance.GetComponent<UObjectAbstract>().OnThrown(new Vector2(fx,fy),-1);
				instance.name = instance.name.Substring(0, instance.name.Length - 7);
				instance.transform.parent = GameObject.FindGameObjectWithTag("SpawnPoint").transform;
				break;
			}
		}
	}

	public void SpawnStaticPrefab(string name, Vector3 where)
	{
		foreach(GameObject sprefab in sobjectPrefabs)
		{
			if(sprefab.name == name)
			{
				GameObject instance = Instantiate(sprefab, where, Quaternion.identity) as GameObject;
				instance.name = instance.name.Substring(0, instance.name.Length - 7);
				instance.transform.parent = GameObject.FindGameObjectWithTag("SpawnPoint").transform;
				break;
			}
		}
	}

	public void SpawnPrefabs(string name, Vector2 where, int amount)
	{
		foreach(GameObject prefab in uobjectPrefabs)
		{
			if(prefab.name == name)
			{
				float fx = Random.Range(-1f,1f);
				float fy = Random.Range(-1f,1f);


				for(int i = 0; i <amount; i++)
				{
					GameObject instance = Instantiate(prefab, where, Quaternion.identity) as GameObject;
					instance.GetComponent<UObjectAbstract>().OnThrown(new Vector2(fx,fy),-1);
					instance.name = instance.name.Substring(0, instance.name.Length - 7);
					instance.transform.parent = GameObject.FindGameObjectWithTag("SpawnPoint").transform;

					// Flipping the sign after each spawn sends instances alternately along the
					// direction and its opposite, so a count of 3 pushes along d, -d, d.
					fx*=-1;
					fy*=-1;
				}
				break;
			}
		}
	}
}
