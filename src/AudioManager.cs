/*
 * Plays every game sound, effects and background tracks alike, as one-shots through the single
 * sfxSource, picked by the AudioFile value passed to playSound. Each case scales its clip to a
 * fixed share of the base volume and skips the clip silently when it is unassigned. Other scripts
 * reach it through the static instance, which is only set in Start, so GameManager polls for it
 * before starting the title track.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour 
{
	//variables
	private const float sfxVolume = 1f;
	public static AudioManager instance;
	[Header ("Essentials")]
	public AudioSource sfxSource;

	[Header ("AudioClips")]public AudioClip DashSfx;
	public AudioClip HitSfx, ObjectFuseSfx, ObjectFuseFailSfx, OutOfBoundsSfx, ThrowSfx, StunSfx,
	TitleBg, MenuBg, Level1Bg, Level2Bg, Level3Bg, Level4Bg, ScoreBg;

	//in case we want to mute sfx
	public bool isSfxEnabled = true;

	//methods
	void Start()
	{
		instance = this;
	}

	public void playSound(AudioFile thisFx)
	{
		// Turning this off also silences the background tracks, since they go through the same
		// switch.
		if(isSfxEnabled)
		{
			switch(thisFx)
			{
			case AudioFile.Dash:
				if(DashSfx != null)
				{
					// Volume is the base 1 times a per-clip factor, so a dash plays at 0.3, a hit
					// at 0.1 and a throw at the full 1.
					sfxSource.PlayOneShot(DashSfx, sfxVolume*0.3f);
				}
				break;
			case AudioFile.Hit:
				if(HitSfx != null)
				{
					sfxSource.PlayOneShot(HitSfx, sfxVolume*0.1f);
				}
				break;
			case AudioFile.ObjectFuse:
				if(ObjectFuseSfx != null)
				{
					sfxSource.PlayOneShot(ObjectFuseSfx, sfxVolume*0.1f);
				}
				break;
			case AudioFile.ObjectFuseFail:
				if(ObjectFuseFailSfx != null)
				{
					sfxSource.PlayOneShot(ObjectFuseFailSfx, sfxVolume*0.1f);
				}
				break;
			case AudioFile.OutOfBounds:
				if(OutOfBoundsSfx != null)
				{
					sfxSource.PlayOneShot(OutOfBoundsSfx, sfxVolume*0.4f);
				}
				break;
			case AudioFile.Throw:
				if(ThrowSfx != null)
				{
					sfxSource.PlayOneShot(ThrowSfx, sfxVolume);
				}
				break;
			case AudioFile.Stun:
				if(StunSfx != null)
				{
					sfxSource.PlayOneShot(StunSfx, sfxVolume*0.3f);
				}
				break;
			case AudioFile.Title:
				if(TitleBg != null)
				{
					sfxSource.PlayOneShot(TitleBg, sfxVolume*0.6f);
				}
				break;
			case AudioFile.Menu:
				if(MenuBg != null)
				{
					sfxSource.PlayOneShot(MenuBg, sfxVolume*0.6f);
				}
				break;
			case AudioFile.Level1:
				if(Level1Bg != null)
				{
					// Stop clears whatever the shared source is playing, such as an earlier level
					// track, before the new track starts; the title and menu cases skip this step
					// and layer on top of any running sound.
					sfxSource.Stop();
					sfxSource.PlayOneShot(Level1Bg, sfxVolume*0.3f);
				}
				break;
			case AudioFile.Level2:
				if(Level2Bg != null)
				{
					sfxSource.Stop();
					sfxSource.PlayOneShot(Level2Bg, sfxVolume*0.4f);
				}
				break;
			case AudioFile.Level3:
				if(Level3Bg != null)
				{
					sfxSource.Stop();
					sfxSource.PlayOneShot(Level3Bg, sfxVolume*0.4f);
				}
				break;
			case AudioFile.Level4:
				if(Level4Bg != null)
				{
					sfxSource.Stop();
					sfxSource.PlayOneShot(Level4Bg, sfxVolume*0.4f);
				}
				break;
			case AudioFile.Score:
				if(ScoreBg != null)
				{
					sfxSource.Stop();
					sfxSource.PlayOneShot(ScoreBg, sfxVolume*0.4f);
				}
				break;

			}
		}
	}
}
