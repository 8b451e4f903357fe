using UnityEngine;

/// <summary>
/// The door transition from the menu to the game.
/// </summary>
public class TransitieScript : MonoBehaviour 
{
	//variables
	public static TransitieScript instance;
	public tk2dSprite doors;

	//methods
	void Start()
	{
		instance = this;

		//the doors start open, so with alpha 0
		Color col = Color.white;
		col.a = 0;
		doors.color = col;
	}

	/// <summary>
	/// Closes the doors over the given seconds, starts the game behind them and opens them again.
	/// </summary>
	public void CloseDoorsIntroGame(int seconds)
	{
		LeanTween.alpha(gameObject, 1, seconds).setSprite(doors).setEase(LeanTweenType.easeInOutSine).setOnComplete(() => OpenDoors(seconds));
	}

	private void OpenDoors(int seconds)
	{
		GameManager.instance.StartGameNow();
		LeanTween.alpha(gameObject, 0, seconds).setSprite(doors).setEase(LeanTweenType.easeInOutSine);
	}
}
