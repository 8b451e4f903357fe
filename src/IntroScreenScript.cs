/*
 * Shows one intro sprite in a timed fade sequence and then calls GameManager.GoNext. It also adds
 * setSprite extensions that let LeanTween alpha and scale tweens drive a tk2d sprite. setSprite
 * rewrites an already created tween into a callback tween that writes each tweened value into the
 * sprite, so it must come after the tween is created.
 */
using UnityEngine;

/// <summary>
/// Fades the intro sprite in, holds it, fades it out, then hands control back to the GameManager to
/// move on to the next stage.
/// </summary>
public class IntroScreenScript : MonoBehaviour 
{
	//variables
	public tk2dSprite screen1;

	//methods
	void Start()
	{
		//create colour and set alpha to 0
		Color col = Color.white;
		col.a = 0;

		//set colour of the images/sprites with alpha 0
		screen1.color = col;

		// Timeline: a 1 s delay and a 1.5 s fade-in, then Remove1 waits 5 s and fades out over 1.5
		// s, so GoNext runs about 9 s after Start.
		LeanTween.alpha(gameObject,1, 1.5f).setDelay(1).setSprite(screen1).setEase(LeanTweenType.easeInOutSine).setOnComplete(Remove1);
	}

	private void Remove1()
	{
		LeanTween.alpha(gameObject, 0, 1.5f).setDelay(5).setSprite(screen1).setEase(LeanTweenType.easeInOutSine).setOnComplete(DestroyThis);
	}
	
	private void DestroyThis()
	{
		GameManager.instance.GoNext ();
	}
}

public static class LeanTweenExtension
{
	public static LTDescr setSprite(this LTDescr ltdescr, tk2dSprite sprite)
	{
		if (sprite == null) {
			throw new UnityException ("LeanTween.setSprite(): no sprite provided");
		}

		switch (ltdescr.type) {
			case TweenAction.ALPHA:
			// The start value goes in x and is taken from the sprite's current alpha, so the
			// intro's 0 fades up to 1.
			ltdescr.setFrom(new Vector3(sprite.color.a,0,0));
			ltdescr.setOnUpdate ((float alpha, object tk2dspr) => {
				Color col = ((tk2dSprite)tk2dspr).color;
				col.a = alpha;
				((tk2dSprite)tk2dspr).color = col;
			}, sprite);
			break;

		// Each scale case writes only the tweened axes and keeps the sprite's other axes as they
		// are when the update runs.
		case TweenAction.SCALE:
			ltdescr.setFrom (sprite.scale);
			ltdescr.setOnUpdate ((float scale, object tk2dspr) => {
				((tk2dSprite)tk2dspr).scale = new Vector3(scale, scale, sprite.scale.z);
			}, sprite);
			break;

		case TweenAction.SCALE_X:
			ltdescr.setFrom (sprite.scale);
			ltdescr.setOnUpdate ((float scale, object tk2dspr) => {
				((tk2dSprite)tk2dspr).scale = new Vector3(scale, sprite.scale.y, sprite.scale.z);
			}, sprite);
			break;

		case TweenAction.SCALE_Y:
			ltdescr.setFrom (sprite.scale);
			ltdescr.setOnUpdate ((float scale, object tk2dspr) => {
				((tk2dSprite)tk2dspr).scale = new Vector3(sprite.scale.x, scale, sprite.scale.z);
			}, sprite);
			break;
		
		case TweenAction.SCALE_Z:
			ltdescr.setFrom (sprite.scale);
			ltdescr.setOnUpdate ((float scale, object tk2dspr) => {
				((tk2dSprite)tk2dspr).scale = new Vector3(sprite.scale.x, sprite.scale.y, scale);
			}, sprite);
			break;

		default:
			throw new UnityException ("LeanTween.setSprite(): action not yet supported " + ltdescr.type);
		}

		ltdescr.onUpdateFloat = null;

		// With the type switched to CALLBACK, LeanTween no longer applies its own alpha or scale
		// to the object, and only the sprite callback runs.
		ltdescr.type = TweenAction.CALLBACK;

		return ltdescr;
	}

	public static LTDescr setSprite(this LTDescr ltdescr)
	{
		if (ltdescr.trans == null) {
			throw new UnityException ("LeanTween.setSprite(): no gameobject set");
		}

		// The sprite is taken from the tweened transform; a missing transform or a missing sprite
		// throws.
		tk2dSprite sprite = ltdescr.trans.GetComponent<tk2dSprite>();

		if (sprite == null) {
			throw new UnityException ("LeanTween.setSprite(): no sprite component found");
		}

		return setSprite (ltdescr, sprite);
	}
}
