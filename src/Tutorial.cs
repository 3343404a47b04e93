/*
 * Drives a step-by-step tutorial that points an animated finger at the next control to tap,
 * keeping its progress in StaticData. StartTutorial waits 8 s and calls WhatNextShow, which
 * parents the finger under the target for the current step and sets its pose, and Update then bobs
 * it back and forth. Tap handlers subscribed in Awake check the step, stop pending coroutines,
 * advance the step and schedule the next hint: direction panel, bonus popups, disease button,
 * ability or mutation, evolve and disease exit. The exit tap turns the tutorial off and writes
 * normal game values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;

public class Tutorial : MonoBehaviour {

	#region fields
		#region properties
			/// <summary>
			/// These wrappers read and write StaticData fields, so the step and flags are shared
			/// with any other code using StaticData instead of being held per instance.
			/// </summary>
			private bool selecting {
				get {
					return StaticData.selecting;
				}
				set {
					StaticData.selecting = value;
				}
			}

			private int now_type {
				get {
					return StaticData.now_type;
				}
				set {
					StaticData.now_type = value;
				}
			}

			public bool tutor_active {
				get {
					return StaticData.tutor_active;
				}
				set {
					StaticData.tutor_active = value;
				}
			}

			private StepTutor step {
				get {
					return StaticData.step;
				}
				set {
					StaticData.step = value;
				}
			}

			private int count_show_DNA {
				get {
					return StaticData.count_show_DNA;
				}
				set {
					StaticData.count_show_DNA = value;
				}
			}
			
			private bool now_show_DNA {
				get {
					return StaticData.now_show_DNA;
				}
				set {
					StaticData.now_show_DNA = value;
				}
			}
			
			private bool ability_has_been_bought {
				get {
					return StaticData.ability_has_been_bought;
				}
				set {
					StaticData.ability_has_been_bought = value;
				}
			}

			private bool ability_showing {
				get {
					return StaticData.ability_showing;
				}
				set {
					StaticData.ability_showing = value;
				}
			}

			private bool tutorial_passed {
				get {
					return StaticData.isTutorialPassed;
				}
				set {
					StaticData.isTutorialPassed = value;

				}
			}
		#endregion

		public GameObject finger;
		public GameObject CureBare;
		public List<BonusPopup> bonusPopups = new List<BonusPopup>();
		public Panel[] directions;
		public MButton diseaseBtn;
		public MButton disease_exitBtn;
		public MButton evolveBtn;
		public MButton abilitiesBtn;
		public MButton mutationsBtn;

		/// <summary>
		/// Grows by 0.03 each frame in Update and drives the finger's ping-pong motion.
		/// </summary>
		private float for_update;
		private bool NowSelect;
		/// <summary>
		/// koef*, ofset*, rotate and sign* describe the finger pose for the current hint: bobbing
		/// direction and start in the parent's local space, z rotation in degrees, and mirroring of
		/// each axis.
		/// </summary>
		public float koefx;
		public float koefy;
		public float ofsetX;
		public float ofsetY;
		public float rotate;
		public int signx;
		public int signy;
		private bool tutorialActive = true;
	#endregion

	#region methods
		#region engine
			/// <summary>
			/// Game.instance and its panels and buttons must already exist; only the direction
			/// panels are unsubscribed later, in bonusTap.
			/// </summary>
			void Awake () {
				directions = Game.instance.Panels;
				foreach(Panel panel in directions) {
					MButton but = panel.GetComponent<MButton>();
					but.onClick += this.directionTap;
				}

				foreach (var virus in Game.instance.VirusSystemBtn) {
					virus.onClick += abilityTap;
				}

				abilitiesBtn.onClick += x => abilityShow();
				mutationsBtn.onClick += x => mutationShow();
				evolveBtn.onClick += this.evolveTap;
				disease_exitBtn.onClick += this.diseaseExitTap;

				Game.instance.BonusCreated += BonusCreated;
				Game.instance.BonusRemoved += BonusRemoved;
				Game.instance.OnBackDiseaseClicked += checkIfEvolveBtnWasntTapped;
				diseaseBtn.onClick += diseaseTap;
			}

			/// <summary>
			/// Popups are tracked so ShowPopup can point at them and bonusTap can count the taps.
			/// </summary>
			private void BonusCreated(BonusPopup bonus) {
				bonusPopups.Add(bonus);
				bonus.onClick += bonusTap;
			}

			private void BonusRemoved(BonusPopup bonus) {
				// When the popup has a child named "fing", the finger is moved back under this
				// object and hidden before the popup leaves the list.
				var fing = bonus.transform.FindChild("fing");
				if (fing!=null) {
					finger.transform.parent = transform;
					finger.SetActive(false);
				}

				bonus.onClick -= bonusTap;
				bonusPopups.Remove(bonus);
	}

			private void checkIfEvolveBtnWasntTapped() {
				// && binds tighter than ||, so this runs at Show_ability whether or not
				// tutor_active is set, and at Show_evolve only while it is set; either way the
				// hint goes back to the disease button after 3 s.
				if (tutor_active && step == StepTutor.Show_evolve || step == StepTutor.Show_ability) {
					step = StepTutor.Show_disease;
					StartCoroutine(ShowNextAfter(3));
				}
			}

			private void abilityShow() {
				if (tutor_active) {
					if (step == StepTutor.Show_ability || step == StepTutor.Show_evolve)  {
						print("show ability step");
						// Only level-0 VIRUS abilities the current Game.Dna can pay for qualify;
						// with none, no finger is shown and the step stays as it is.
						var l = from x in Game.instance.abilityList
								where x.abilityLevel == 0 && x.getCurrentCostOfAbilty() <= Game.Dna && x.getType().Equals(AbilityType.VIRUS)
								select x;
						if (l.Count() == 0) {
							return;
						}
						// Random.Range with int bounds excludes the maximum, so the index stays
						// inside the non-empty list.
						var ab = l.ToList()[UnityEngine.Random.Range(0, l.Count())];
						koefx= 0.9f;
						koefy= -0.2f;
						ofsetX = 0;
						ofsetY = 0;
						rotate = 45;
						signx = 1;
						signy = 1;
						SetFingerState(ab.getButton().transform);
						StartSelecting();
						finger.SetActive(true);
					}
				}
			}

			private void mutationShow() {
				if (tutor_active) {
					if (step == StepTutor.Show_ability || step == StepTutor.Show_evolve)  {
						var l = from x in Game.instance.abilityList
								where x.abilityLevel == 0 && x.getCurrentCostOfAbilty() <= Game.Dna && x.getType().Equals(AbilityType.STUDY)
								select x;
						// Uses STUDY abilities; when none is affordable the finger points at
						// abilitiesBtn instead, so some hint is always shown.
						if (l.Count() != 0) {
							var ab = l.ToList()[UnityEngine.Random.Range(0, l.Count())];
							koefx= 0.9f;
							koefy= -0.2f;
							ofsetX = 0;
							ofsetY = 0;
							rotate = 45;
							signx = 1;
							signy = 1;
							SetFingerState(ab.getButton().transform);
						}
						else {
							koefx= 0.9f;
							koefy= -0.2f;
							ofsetX = 0;
							ofsetY = 0;
							rotate = 45;
							signx = 1;
							signy = 1;
							SetFingerState(abilitiesBtn.transform);
						}

						StartSelecting();
						finger.SetActive(true);
					}
				}
			}

			private void abilityTap(MButton target) {
				print("ability tap step");
				if (tutor_active) {
					if (step == StepTutor.Show_ability || step == StepTutor.Show_evolve) {
						// A tap advances to the evolve hint only once StaticData.dnaPoints reaches
						// StaticData.minAbilityCost; otherwise it changes nothing.
						if (StaticData.dnaPoints >= StaticData.minAbilityCost) {
							StopAllCoroutines();
							finger.SetActive(false);
							step = StepTutor.Show_evolve;
							StartCoroutine(ShowNextAfter(0));
						}
					}
				}
			}

			private void bonusTap(MButton target) {
				print("bonus was tapped");
				// Counts down on every bonus tap, whether or not the tutorial is active; only the
				// tap that brings it exactly to zero ends the bonus phase, and later taps take it
				// below zero.
				count_show_DNA--;
				if (count_show_DNA == 0) {
					print("bonuses ended");
                    foreach(Panel panel in directions) {
						MButton but = panel.GetComponent<MButton>();
						// Dropping these handlers means later direction taps cannot restart
						// ShowPopup.
						but.onClick -= this.directionTap;
					}
					// ShowPopup is not stopped here; it keeps looping but shows nothing while
					// count_show_DNA is not above zero, until a later handler calls
					// StopAllCoroutines.
					step = StepTutor.Show_disease;
					StartCoroutine(ShowNextAfter(3));
				}
			}

			public void directionTap(MButton target) {
				if (tutor_active && finger != null) {
					print("direction was tapped");
					// Stops any pending ShowNextAfter so its hint cannot reappear, then hands off
					// to ShowPopup.
					StopAllCoroutines();
					finger.SetActive(false);
					step = StepTutor.Show_bonus;
					StartCoroutine(ShowPopup());
				}
			}

			public void evolveTap(MButton target) {
				if (tutor_active && finger != null && step == StepTutor.Show_evolve) {
					StopAllCoroutines();
					finger.SetActive(false);
					// The parent is reset so the finger does not stay under the button it was
					// pointing at.
					finger.transform.parent = transform;
					step = StepTutor.Show_exit;
					StartCoroutine(ShowNextAfter(0));
				}
			}

			public void diseaseTap(MButton target) {
				if (tutor_active && finger != null && step == StepTutor.Show_disease) {
					print("disease was tapped");
					StopAllCoroutines();
					finger.SetActive(false);
					finger.transform.parent = transform;
					step = StepTutor.Show_ability;
					abilityShow();
				}
			}

			public void diseaseExitTap(MButton target) {
				if (tutor_active && finger != null && step == StepTutor.Show_exit) {
					StopAllCoroutines();
					// Ends the tutorial: tutor_active off, step set to PROFIT, and the normal
					// bonus values written to StaticData.
					tutor_active = false;
					finger.SetActive(false);
					finger.transform.parent = transform;
					step = StepTutor.PROFIT;
					setNormalGameParameters();
				}
			}

			private void setNormalGameParameters() {
				StaticData.isTutorialPassed = true;
				StaticData.timeBonusPopupsSpawn = 4;
				StaticData.timeToLiveBonusPopups = 5;
				StaticData.minPopupDnaPoints = 2;
				StaticData.maxPopupDnaPoints = 5;
			}

			private void WhatNextShow() {
				if(tutor_active) {
					// Dispatches on the enum's underlying value; only 0, 2, 4 and 5 show a hint,
					// so for any other step, including a resumeTutorial call during the bonus
					// phase, nothing appears.
					switch((int)(step)) {
						case 0:
							print("show direction step");
							koefx= 1;
							koefy= 1;
							ofsetX = 0.0f;
							ofsetY = 0;
							rotate = 311;
							signx = -1;
							signy = -1;
							// Points at the direction panel indexed by the first popup's baseID,
							// so at least one popup must already be in bonusPopups when this case
							// runs.
							SetFingerState(directions[bonusPopups[0].baseID].transform);
							StartSelecting();
							finger.SetActive(true);
							break;
						case 2:
							print("show disease step");
							koefx= 0;
							koefy= 2.5f;
							ofsetX = 0;
							ofsetY = 0.1f;
							rotate = 180;
							signx = 1;
							signy = 1;
							SetFingerState(diseaseBtn.transform);
							StartSelecting();
							finger.SetActive(true);
							break;
						case 4:
							koefx= 0.9f;
							koefy= -0.2f;
							ofsetX = -1.3f;
							ofsetY = 0;
							rotate = 70;
							signx = 1;
							signy = -1;
							SetFingerState(evolveBtn.transform);
							finger.SetActive(true);
						    StartSelecting();
							break;
						case 5:
							koefx= 0.9f;
							koefy= -0.2f;
							ofsetX =- 1.3f;
							ofsetY = 0;
							rotate = 70;
							signx = 1;
							signy = -1;
							SetFingerState(disease_exitBtn.transform);
							StartSelecting();
							finger.SetActive(true);
							break;
					}
				}
			}

			void Update () {
				// A fixed amount per frame makes the bobbing speed follow the frame rate; the
				// reset keeps the float from growing without limit.
				for_update += 0.03f;
				if (for_update >= 100000000) {
					for_update = 0;
				}
				if (selecting && finger != null) {
					FingerSizer();
					// t runs from 0.1 to 0.7; with koefx 0.9 and koefy -0.2 the finger travels
					// from (0.09, -0.02) to (0.63, -0.14) past its offset and back.
					var t = Mathf.PingPong(for_update, 0.6f) + 0.1f;
					finger.transform.localPosition = new Vector2(t * koefx + ofsetX, t * koefy + ofsetY);
				}
			}

			IEnumerator ShowNextAfter(int time) {
				yield return new WaitForSeconds(time);
				WhatNextShow();
			}

			IEnumerator ShowPopup() {
				while (true) {
					if (bonusPopups.Count != 0) {
						// Checked every fixed step; when several popups qualify, each reparents
						// the finger in turn, so it ends on the last active one in the list.
						for (int i = 0; i < bonusPopups.Count; i++) {
							var popup = bonusPopups[i];
							if (popup.gameObject.activeInHierarchy && count_show_DNA > 0) {
								step = StepTutor.Show_bonus;
								koefx= -1;
								koefy= 0.2f;
								ofsetX = 0;
								ofsetY = 0;
								rotate = 250;
								signx = -1;
								signy = 1;
								SetFingerState(popup.transform);
								StartSelecting();
								finger.SetActive(true);
							}
						}
					}
					yield return new WaitForFixedUpdate();
				}
			}

			void StartSelecting() {
				selecting = true;
			}

			void StopSelecting() {
				selecting = false;
			}
		#endregion

		public void StartTutorial() {
			// Does nothing once StaticData.isTutorialPassed is set; otherwise the hint for the
			// stored step appears after 8 s.
			if (!StaticData.isTutorialPassed) {
				tutor_active = true;
				StartCoroutine(ShowNextAfter(8));
			}
		}

		public void stopTutorial() {
			StopAllCoroutines();
			if(finger.activeSelf) {
				finger.SetActive(false);
			}
			StopSelecting();
		}

		/// <summary>
		/// Shows the hint for the stored step at once, so a stop and resume pair picks up where the
		/// tutorial left off.
		/// </summary>
		public void resumeTutorial() {
			StartSelecting();
			StartCoroutine(ShowNextAfter(0));
		}

		public void endTutorial() {
			if (tutor_active && StaticData.isTutorialPassed) {
				StopAllCoroutines();
			}
		}

		private void FingerSizer() {
			finger.transform.eulerAngles = new Vector3(0, 0, rotate);
			var k = finger.transform.localScale;
			// Taking the absolute scale before applying the signs makes the mirroring come out the
			// same each frame instead of flipping back and forth.
			finger.transform.localScale = new Vector2(Mathf.Abs(k.x) * signx, Mathf.Abs(k.y) * signy);
		}

		private void SetFingerState(Transform parent) {
			// Parenting first makes the zero local position land the finger on the target, and
			// Update's offsets are then relative to it.
			finger.transform.parent = parent;
			finger.transform.localPosition = Vector3.zero;
			FingerSizer();
		}
	#endregion
}
