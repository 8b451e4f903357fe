/*
 * Keeps four scores, indexed Blue, Yellow, Green and Pink, which other scripts change by character
 * name through the static instance; the scores are shown in the HUD text fields.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{
	public static ScoreManager instance;
	public tk2dTextMesh[] scoreFields;
	int[] scores = {1,1,1,1};


	void Start()
	{
		instance = this;
	}
	

	public void AddScore(string character)
	{
		// Every score starts at 1; a name other than the four colours changes nothing but still
		// refreshes the HUD.
		if (character == "Blue") 
		{
			scores [0]+=3;
		}
		else if (character == "Yellow") 
		{
			scores [1]+=3;
		}
		else if (character == "Green") 
		{
			scores [2]+=3;
		}
		else if (character == "Pink") 
		{
			scores [3]+=3;
		}
		UpdateHUD();
	}

	public void RemoveScore(string character)
	{
		if (character == "Blue") 
		{
			scores [0]--;
		}
		else if (character == "Yellow") 
		{
			scores [1]--;
		}
		else if (character == "Green") 
		{
			scores [2]--;
		}
		else if (character == "Pink") 
		{
			scores [3]--;
		}
		UpdateHUD();
	}

	void UpdateHUD()
	{
		// scores[i] is read for each field, so there can be at most four scoreFields.
		for (int i = 0; i < scoreFields.Length; i++) 
		{
			scoreFields[i].text = scores[i].ToString();
		}
	}

	public int WhichScore()
	{
		int tempScore = 0;
		for(int i = 0; i < scores.Length; i++)
		{
			if(tempScore < scores[i])
			{
				tempScore = scores[i];
			}
		}

		return tempScore;
	}

	/// <summary>
	/// Unlike AddScore and RemoveScore, this does not refresh the HUD.
	/// </summary>
	public void PickedUpWinning(string character)
	{
		if (character == "Blue") 
		{
			scores [0]+=10;
		}
		else if (character == "Yellow") 
		{
			scores [1]+=10;
		}
		else if (character == "Green") 
		{
			scores [2]+=10;
		}
		else if (character == "Pink") 
		{
			scores [3]+=10;
		}
	}

	public string WhoHasWon()
	{
		int tempScore = 0;
		int tempRef = 0;

		for(int i = 0; i < scores.Length; i++)
		{
			// The strict less-than gives ties to the lower index: {4,7,7,1} returns "Yellow", and
			// if no score is above 0 the result is "Blue".
			if(tempScore < scores[i])
			{
				tempScore = scores[i];
				tempRef = i;
			}
		}

		if (tempRef == 0)
		{
			return "Blue";
		}
		else if (tempRef == 1)
		{
			return "Yellow";
		}
		else if (tempRef == 2)
		{
			return "Green";
		}
		else if (tempRef == 3)
		{
			return "Pink";
		}
		else
		{
			return "No Winner";	
		}
	}
}
