using UnityEngine;

public class MenuScreenScript : MonoBehaviour 
{
	//variables
	public tk2dSprite logo1;
	public tk2dSprite logo2;
	public tk2dSprite logo3;
	
	//methods
	void Start()
	{
		//create colour and set alpha to 0
		Color col = Color.white;
		col.a = 0;

		//set colour of the images/sprites with alpha 0
		logo1.color = col;
		logo2.color = col;
		logo3.color = col;

		// The logos appear in turn at 0.25 and 1 second, then the third keeps pulsing in and out.
		LeanTween.alpha(gameObject,1, 0.25f).setDelay(0.25f).setSprite(logo1).setEase(LeanTweenType.easeOutSine);
		LeanTween.alpha(gameObject,1, 1f).setDelay(1).setSprite(logo2).setEase(LeanTweenType.easeOutSine);

		LeanTween.alpha(gameObject,1, 1.5f).setDelay(1.5f).setSprite(logo3).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
	}
}
