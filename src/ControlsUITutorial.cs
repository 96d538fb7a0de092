/*
 * Keeps the base input polling but draws the buttons only after the tutorial step event reports
 * StepToShowControls. Once shown, they stay shown.
 */
using UnityEngine;

public class ControlsUITutorial : ControlsUI {

	private bool _shouldShowControls;
	public int StepToShowControls = 1;

	void OnEnable()
	{
		TutorialEvents.OnShowStep += ShowControls;
	}

	void OnDisable()
	{
		TutorialEvents.OnShowStep -= ShowControls;
	}

	void ShowControls(int step){
		if (step == StepToShowControls) {
			_shouldShowControls = true;
		}
	}



	public override void OnGUI(){
		if(_shouldShowControls)
		{
			base.OnGUI();
		}
	}
}
