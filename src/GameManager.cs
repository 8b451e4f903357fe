/*
 * Runs the screen flow from splash to intro, menu and game, and tears the game back down to the
 * menu. The counter field records the current stage: GoNext advances it to choose the next screen,
 * and the Instantiate methods also set it so a later GoNext continues from the right place. Update
 * sends key presses to GoNext before the game starts and to RestartMenu during play. Game objects
 * are parented under gameRef so the menu can destroy them as one group.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	//variables
	public static GameManager instance;
	public GameObject tk2dCameraObject, SpawnManager, UObjectManager, LevelManager;
	public GameObject[] Players;
	public GameObject background, SplashScreen, IntroScreen, MenuScreen, Stars;
	public GameObject HUD;

	public GameObject gameRef;
	private GameObject splashRef,introRef,menuRef,hudRef,starsRef;

	private bool isGamestarted = false;
	private bool audioFound = false;

	private int counter = 0;

	//methods
	void Awake () 
	{
		InstantiateSplash ();
	}

	void Start () {
		instance = this;
	}

	void InstantiateSplash()
	{
		starsRef = Instantiate (Stars, Vector3.zero, Quaternion.identity) as GameObject;

		//Instantiate the main camera
		GameObject maincamera = Instantiate (tk2dCameraObject, tk2dCameraObject.transform.position, Quaternion.identity) as GameObject;
		// Instantiate appends the seven-character "(Clone)", so "X(Clone)" becomes "X"; other
		// scripts find objects by these plain names, as UObjectManager does with "SpawnManager".
		maincamera.name = maincamera.name.Substring (0, maincamera.name.Length - 7);

		splashRef = Instantiate (SplashScreen, Vector3.zero, Quaternion.identity) as GameObject;
	}

	public void InstantiateIntro()
	{
		counter = 1;
		if (splashRef != null)
			Destroy (splashRef);

		introRef = Instantiate(IntroScreen,Vector3.zero,Quaternion.identity)as GameObject;
	}

	public void InstantiateMenu()
	{
		UObjectAbstract[] toDestroy = FindObjectsOfType<UObjectAbstract>();
		if (toDestroy!=null)
		{
			foreach (UObjectAbstract child in toDestroy)
			{
				Destroy(child.gameObject);
			}
		}
		// Setting 2 here means the next GoNext gives 3, so leaving a game with Escape leads back
		// into the game-start path.
		counter = 2;
		if (introRef != null)
			Destroy (introRef);
		
		if (gameRef != null) 
		{
			foreach (Transform child in gameRef.transform) 
			{
				Destroy (child.gameObject);
			}

			if (hudRef != null)
				Destroy (hudRef);
		}
		menuRef = Instantiate (MenuScreen, Vector3.zero, Quaternion.identity) as GameObject;
	}

	void Update()
	{
		if (!isGamestarted) 
		{
			if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.Escape) || Input.GetButtonDown ("Cross_P1")) 
			{
				GoNext ();
			}
		} 
		else 
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				RestartMenu ();
			}
		}
		// The name lookup and the instance check wait until the AudioManager exists and its Start
		// has run; audioFound then keeps the title track from replaying every frame.
		if(!audioFound && GameObject.Find ("AudioManager") && AudioManager.instance != null)
		{
			AudioManager.instance.playSound(AudioFile.Title);
			audioFound =true;
		}
	
	}

	public void InstantiateGame()
	{
		counter = 3;
		if (menuRef != null)
			Destroy (menuRef);

		hudRef = Instantiate (HUD, Vector3.zero, Quaternion.identity) as GameObject;
		hudRef.transform.parent = Camera.main.camera.transform;

		// This is created before UObjectManager, because that object's Awake runs during its
		// Instantiate call and looks SpawnManager up by name.
		GameObject spamager = Instantiate (this.SpawnManager, Vector3.zero, Quaternion.identity)as GameObject;
		spamager.name = spamager.name.Substring(0, spamager.name.Length - 7);
		spamager.transform.parent = gameRef.transform;

		GameObject uoma = Instantiate (this.UObjectManager, Vector3.zero, Quaternion.identity)as GameObject;
		uoma.name = uoma.name.Substring (0, uoma.name.Length - 7);
		uoma.transform.parent = gameRef.transform;

		GameObject lvlma = Instantiate (this.LevelManager, Vector3.zero, Quaternion.identity) as GameObject;
		lvlma.name = lvlma.name.Substring (0, lvlma.name.Length - 7);
		lvlma.transform.parent = gameRef.transform;

		for (int i = 0; i < Players.Length; i++) 
		{
			GameObject newPlayer = Instantiate (Players [i], Players [i].transform.position, Quaternion.identity) as GameObject;
			newPlayer.name = newPlayer.name.Substring(0, newPlayer.name.Length - 7);
			newPlayer.transform.parent = gameRef.transform;
		}
		
		GameObject back = Instantiate (background, Vector3.zero, Quaternion.identity) as GameObject;
		back.name = back.name.Substring(0, back.name.Length - 7);
		back.transform.parent = gameRef.transform;
	}

	public void GoNext()
	{
		counter++;

		// From the splash (counter 0), the first press gives 1 and shows the intro, and the intro
		// script's GoNext then gives 2, the menu.
		if (counter == 1) 
		{
			InstantiateIntro ();
		}
		else if (counter == 2)
		{
			InstantiateMenu ();
		}
		else if (counter == 3)
		{
			// This branch only hands off to TransitieScript; StartGameNow is what builds the game
			// and marks it started.
			TransitieScript.instance.CloseDoorsIntroGame(1);
		}
	}

	public void StartGameNow()
	{
		InstantiateGame ();
		isGamestarted = true;
	}

	public void RestartMenu()
	{
		InstantiateMenu ();
		isGamestarted = false;
	}
}
