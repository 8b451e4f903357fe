/*
 * Turns one player's device into movement axes and single-frame button presses, reading numbered
 * Unity input axes and buttons for PlayStation pads and fixed keys for keyboard. Start only logs
 * configuration errors and does not stop the getters from running.
 */
using UnityEngine;

public class InputController : MonoBehaviour {
	[Header("Which input device")]
	public bool IsKeyboardInput;
	public bool IsPlayStationInput;
	public bool IsXboxInput;

	[Header("Which player")]
	public int PlayerNum = 0;

	void Start()
	{
		if(IsKeyboardInput && IsPlayStationInput || IsKeyboardInput && IsXboxInput || IsPlayStationInput && IsXboxInput)
		{
			Debug.LogError ("Multiple input types selected. Inputcontroller will only work with a single input device");
		}

		if(PlayerNum == 0 || PlayerNum > 4)
		{
			Debug.LogError ("Playernum is either 0 or greater than 4. Current Inputcontroller only supports 1 to 4 players");
		}
	}

	public float GetHorizontalInput()
	{
		if(IsPlayStationInput)
		{
			// Axis names carry the player number, so PlayerNum 2 reads "Horizontal_P2"; the
			// keyboard branches ignore PlayerNum, so keyboard players share keys.
			return Input.GetAxisRaw("Horizontal_P" + PlayerNum.ToString());
		}
		else if(IsKeyboardInput)
		{
			// A is checked first, so holding A and D together gives -1.
			if(Input.GetKey(KeyCode.A))
			{
				return -1;
			}
			else
			if(Input.GetKey(KeyCode.D))
			{
				return 1;
			}
			else return 0;
		}

		return 0;
	}

	public float GetVerticalInput()
	{
		if(IsPlayStationInput)
		{
			return Input.GetAxisRaw("Vertical_P" + PlayerNum.ToString());
		}
		else if(IsKeyboardInput)
		{
			if(Input.GetKey(KeyCode.S))
			{
				return -1;
			}
			else
			if(Input.GetKey(KeyCode.W))
			{
				return 1;
			}
			else return 0;
		}

		return 0;
	}

	public bool GetDashInput()
	{
		if(IsPlayStationInput)
		{
			// ButtonDown is true only in the frame of the press, so a held button dashes once.
			return Input.GetButtonDown("Cross_P" + PlayerNum.ToString());
		}
		else if(IsKeyboardInput)
		{
			return Input.GetKeyDown(KeyCode.Space);
		}
		return false;
	}

	public bool GetActionInput()
	{
		if(IsPlayStationInput)
		{
			return Input.GetButtonDown("Circle_P" + PlayerNum.ToString());
		}
		else if(IsKeyboardInput)
		{
			return Input.GetKeyDown(KeyCode.P);
		}
		return false;

	}

	
}
