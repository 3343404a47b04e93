/*
 * Runs a tap-through tutorial overlay: Start hides the menu and play buttons, freezes game time
 * and shows the welcome text. Each mouse release on this object hides every tutorial object, then
 * shows the objects and text for the current step. The last step restores the time scale, hides
 * the overlay and text box, and shows the buttons again.
 */
using UnityEngine;

public class TutorialOld : MonoBehaviour {
	
	public GameObject[] TutorialObjects;
	public GameObject MenuBtn;
	public GameObject PlayBtn;
	public MLabel textBox;
	private int step = 0;
	private bool tutorialActive = true;

	// Use this for initialization
	void Start () {
		MenuBtn.SetActive(false);
		PlayBtn.SetActive(false);
		// Time.timeScale 0 pauses the game while mouse events keep arriving to advance the steps.
		Time.timeScale = 0.0f;
		textBox.text = "Welcome to the game Virus Plague - Human Body!\n Here you will learn how to create one of the most \ndangerous viruses to infect the human body.\n Let’s start our tutorial!";
	}

	void OnMouseUp() {
		if(tutorialActive)
			NextStep();
	}

	void NextStep() {
		foreach (GameObject obj in TutorialObjects)
			obj.SetActive(false);
		switch(step){
			case 0:
				TutorialObjects[step].SetActive(true);
				TutorialObjects[step+1].SetActive(true);
				TutorialObjects[step+2].SetActive(true);
				TutorialObjects[step+3].SetActive(true);
				TutorialObjects[step+4].SetActive(true);
				TutorialObjects[step+5].SetActive(true);
				TutorialObjects[step+6].SetActive(true);
				TutorialObjects[step+7].SetActive(true);
				// Jumps to 7, and the step++ below makes it 8, so cases 1 to 7 never run and the
				// next tap shows case 8.
				step = 7;
				textBox.text = "Look at the human body.\n There are eight interconnected systems:\n cardiovascular, respiratory, nerve,  muscle,\n urine-sexual, skeleton, digestive, immune.\n Your goal is to defeat these systems by a virus. ";
				break;
			case 8:
				textBox.text = "That way you have to hit all body systems\n before human will start treatment and will go to the doctor.";
				break;
			case 9:
				// Cases 9 to 12 each show one object, index step-1 (8 to 11), after the loop above
				// has hidden the rest.
				TutorialObjects[step-1].SetActive(true);
				textBox.text = "During the game you have to collect points!";
				break;
			case 10:
				TutorialObjects[step-1].SetActive(true);
				textBox.text = "Don’t forget! Current amount\n of your points are shown here.";
				break;
			case 11:
				TutorialObjects[step-1].SetActive(true);
				textBox.text = "But your viruses may not be so persistent.\n You need to improve them. You should\n select an upgrade menu and select the\n mutation for your virus. ";
				break;
			case 12:
				TutorialObjects[step-1].SetActive(true);
				textBox.text = "Be careful, because human can be mindful\n of his health and he will try to fight with viruses.\n He can go to the doctor to find the cure.\n You should monitor the current treatment process. ";
				break;
			case 13:
				textBox.text = "Congratulations!\n Now you can destroy this body!";
				break;
			case 14:
				Time.timeScale = 1.0f;
				this.gameObject.SetActive(false);
				// From here OnMouseUp no longer advances, and the inactive object also stops
				// receiving clicks.
				tutorialActive = false;
				textBox.gameObject.SetActive(false);
				MenuBtn.SetActive(true);
				PlayBtn.SetActive(true);
				break;
		}
		step++;
	}
}
