/*
 * On Start, builds Levels[levelCounter] under this object, strips its clone suffix and plays the
 * matching track; levelCounter 0 gives Level1, and values above 3 play no track.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour 
{
	//variables
	public GameObject[] Levels;
	public int levelCounter = 0;

	//methods
	void Start()
	{
		if(Levels.Length > 0)
		{
			StartLevel(levelCounter);
		}
	}

	void StartLevel(int number)
	{
		GameObject newLevel = Instantiate (Levels[number])as GameObject;
		newLevel.name = newLevel.name.Substring (0, newLevel.name.Length - 7);
		newLevel.transform.parent = this.gameObject.transform;

		switch(levelCounter+1)
		{
		case(1): AudioManager.instance.playSound(AudioFile.Level1); break;
		case(2): AudioManager.instance.playSound(AudioFile.Level2); break;
		case(3): AudioManager.instance.playSound(AudioFile.Level3); break;
		case(4): AudioManager.instance.playSound(AudioFile.Level4); break;
		}
	}
}
