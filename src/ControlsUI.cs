/*
 * Polls two touch buttons every frame and draws them in OnGUI. Brake state is sent every frame,
 * and a shot is fired whenever ShootButton reports a press.
 */
using UnityEngine;

public class ControlsUI : MonoBehaviour {
	
	public TouchScreenVal BrakeButton;
	public TouchScreenVal ShootButton;

	
	// Use this for initialization
	void Start () {

	}

	void Update () {

		if(BrakeButton.OnTouchPress())
		{
			GameEvents.BrakePressed(true);
		}
		else
		{
			GameEvents.BrakePressed (false);
		}
		
		
		if(ShootButton.OnTouchPress())
		{
			GameEvents.Shoot();
		}
	}

	/// <summary>
	/// Virtual so that a subclass can hold back drawing the buttons.
	/// </summary>
	public virtual void OnGUI()
	{
		BrakeButton.Draw ();
		ShootButton.Draw ();
	}
}
