/*
 * Drives the tractor stage. The background slides left or right while the wheel animators spin,
 * and the forward and reverse buttons take turns being active and pulsing. Start leaves both
 * tractor buttons and the next button disabled. openBtn lowers the front trail and makes the three
 * loaded baskets draggable. Each move ends by calling dissableNextBtn or dissableBackBtn through
 * iTween's onComplete, which finds the method by name on this object, so renaming either method
 * breaks the hand-off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collectingGarbageScript : MonoBehaviour
{

	public AudioSource tractorSound;
	public AudioSource clickingSound;

	private void Start ()
	{
		GameManager.Instance.loadedCount = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.top);
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Gud1").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Gud2").GetComponent<ParticleSystem> ().Stop ();

		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;

	}

	/// <summary>
	/// Disables the trail button first so a second tap can't run this again, then disables its
	/// collider after 0.2 s. It lowers the trail to y -1.22 over one second, and only after that
	/// lets loadedBasket1 to loadedBasket3 be dragged.
	/// </summary>
	private IEnumerator openBtn (){

		GameObject.Find("frontTrail").GetComponent<tk2dButton> ().enabled = false;

		yield return new WaitForSeconds (0.2f);
		GameObject.Find("frontTrail").GetComponent<BoxCollider> ().enabled = false;

		iTween.MoveTo (GameObject.Find ("frontTrail"), iTween.Hash ("y", -1.22f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds (1);

		for (int i = 1; i <= 3; i++) {

			GameObject.Find("loadedBasket" + i).AddComponent<Drag>();

		}
	}

	/// <summary>
	/// Moves forward. wheels1 spins, and wheel set 1 is drawn at order 15, above set 2 at 14.
	/// Reverse is enabled, and the forward button's pulse is stopped by scaling it back to 1. The
	/// background travels to local x -36.7 at speed 3, so the duration depends on where it starts.
	/// </summary>
	private void farwordMovement (){
		tractorSound.Play ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;

		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = true;

		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", -36.7f, "speed", 3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableNextBtn", "onCompleteTarget", gameObject, "islocal", true));
	}

	/// <summary>
	/// Stops the sound, both wheel animators and the background tween wherever it is, so the next
	/// move starts from that x.
	/// </summary>
	private void stopMovement(){
		tractorSound.Stop ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
		iTween.Stop (GameObject.Find ("bg"));
	}

	/// <summary>
	/// Mirrors farwordMovement: wheel set 2 is drawn on top, the background heads back to x -8.15,
	/// and dissableBackBtn runs on arrival.
	/// </summary>
	private void reverseMovement(){
		tractorSound.Play ();
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;

		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;

		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = true;

		iTween.ScaleTo (GameObject.Find ("tractorReverseBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", -8.15f, "speed", 3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableBackBtn", "onCompleteTarget", gameObject, "islocal", true));
	}

	/// <summary>
	/// Runs at the forward end, where only reverse is allowed. The reverse button and the now
	/// visible next button both pulse between scale 1 and 1.12.
	/// </summary>
	private void dissableNextBtn(){

		tractorSound.Stop ();
		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = false;

		iTween.ScaleTo (GameObject.Find ("tractorReverseBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));


		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;


		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;

		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	/// <summary>
	/// Runs at the back end: reverse is disabled and the forward button pulses again, while nextBtn
	/// is left as it was.
	/// </summary>
	private void dissableBackBtn(){

		tractorSound.Stop ();
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;

		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
	}

	/// <summary>
	/// Plays the click, waits 0.3 s, then loads LoadingScene with scene number 11.
	/// </summary>
	private IEnumerator showNextScene()
	{
		clickingSound.Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 11;
	}

	private void Update ()
	{
	}
}
