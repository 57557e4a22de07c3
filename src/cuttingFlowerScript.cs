/*
 * Handles cutting and collecting flowers, choosing its behaviour by the name of the object it sits
 * on. On cuttingFlowerSezer, a trigger with any of the nine flowers f11 to f33 parks the scissors
 * at that flower, plays the cut, drops the flower and adds one to sezerCount. The ninth cut
 * retires the scissors and makes six flowers draggable. On flowerBasket, each arriving flower adds
 * one to cuttedFlowerCount, loses its Drag and collider and is placed in the basket. Reaching 9
 * enables the arrow to the next stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cuttingFlowerScript : MonoBehaviour
{

	public AudioSource cliclingSound;
	public AudioSource workDoneSound;
	public AudioSource sezerSound;


	private void Start ()
	{

	}


	/// <summary>
	/// Runs as a coroutine so a cut can be timed with waits. One cut takes about three seconds: 1 s
	/// moving and animating, 1 s with the cutting sound, and 1 s returning.
	/// </summary>
	private IEnumerator OnTriggerEnter (Collider col)
	{
		if (transform.name == "cuttingFlowerSezer") {

			if (col.gameObject.name == "f11" || col.gameObject.name == "f21" || col.gameObject.name == "f31" || col.gameObject.name == "f12" || col.gameObject.name == "f22" ||
			               col.gameObject.name == "f32" || col.gameObject.name == "f13" || col.gameObject.name == "f23" || col.gameObject.name == "f33") {


				// Disabling the scissors' own Drag and collider first stops the player moving them
				// and blocks further triggers while this cut plays out.
				transform.GetComponent<Drag> ().enabled = false;
				transform.GetComponent<BoxCollider> ().enabled = false;


				// Each flower has its own parking spot for the scissors. The f?1 and f?2 flowers
				// also lose their collider until applyDrag turns it back on, while f13, f23 and
				// f33 keep theirs.
				if (col.gameObject.name == "f13") {
				
					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -2.697f, "y", 1.305f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f23") {
				
					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -3.071f, "y", 0.581f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f33") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -2.507f, "y", -0.235f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}

				if (col.gameObject.name == "f12") {
				
					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", 0.013f, "y", 1.395f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.name == "f22") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", 0.645f, "y", 0.527f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.name == "f32") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -0.132f, "y", -0.181f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.name == "f11") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", 2.766f, "y", 1.321f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.name == "f21") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", 2.247f, "y", 0.528f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.name == "f31") {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", 2.903f, "y", -0.196f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				}
					
				GameObject.Find ("cuttingFlowerSezer").GetComponent<Animator> ().enabled = true;
				yield return new WaitForSeconds (1);

				sezerSound.Play ();
				yield return new WaitForSeconds (1);

				GameObject.Find ("cuttingFlowerSezer").GetComponent<Animator> ().enabled = false;


				// The cut flower drops to a fixed y set per group: -0.73 for f21, f32 and f12;
				// -0.67 for f11, f22 and f31; about -0.75 for f13, f23 and f33.
				if (col.gameObject.name == "f21" || col.gameObject.name == "f32" || col.gameObject.name == "f12") {

					iTween.MoveTo (col.gameObject, iTween.Hash ("y", -0.73f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f11" || col.gameObject.name == "f22" || col.gameObject.name == "f31") {

					iTween.MoveTo (col.gameObject, iTween.Hash ("y", -0.67f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}

				if (col.gameObject.name == "f13" || col.gameObject.name == "f23" || col.gameObject.name == "f33") {

					iTween.MoveTo (col.gameObject, iTween.Hash ("y", -0.7499999f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}

				GameManager.Instance.sezerCount++;
				Debug.Log(GameManager.Instance.sezerCount);

				// Through the eighth cut, the scissors return to their start and become draggable
				// again after a second. On the ninth cut they slide out to x -5.83, their Drag and
				// collider are destroyed for good, and applyDrag frees the flowers.
				if (GameManager.Instance.sezerCount != 9) {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -3.67f, "y", 2.111f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

					yield return new WaitForSeconds (1);

					transform.GetComponent<Drag> ().enabled = true;
					transform.GetComponent<BoxCollider> ().enabled = true;

				} else {

					iTween.MoveTo (GameObject.Find ("cuttingFlowerSezer"), iTween.Hash ("x", -5.83f, "y", 2.111f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

					yield return new WaitForSeconds (1);

					Destroy(transform.GetComponent<Drag> ());
					Destroy(transform.GetComponent<BoxCollider> ());

					applyDrag ();
				}
			}
		}

		if (transform.name == "flowerBasket") {

			if (col.gameObject.name == "f11" || col.gameObject.name == "f21" || col.gameObject.name == "f31" || col.gameObject.name == "f12" || col.gameObject.name == "f22" ||
			   col.gameObject.name == "f32" || col.gameObject.name == "f13" || col.gameObject.name == "f23" || col.gameObject.name == "f33") {

				// The flower is counted first, then its Drag and collider are destroyed so it
				// cannot enter the basket and be counted a second time.
				GameManager.Instance.cuttedFlowerCount++;

				GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
				cliclingSound.Play ();
				Destroy(col.gameObject.GetComponent<Drag> ());
				Destroy(col.gameObject.GetComponent<BoxCollider> ());

				// Six flowers have a set basket spot; f13, f23 and f33 are counted but not moved
				// here.
				if (col.gameObject.name == "f12") {


					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -3.43f, "y", -0.7f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}

				if (col.gameObject.name == "f11") {
				
					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -4.54f, "y", -0.62f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f22") {
					
					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -2.71f, "y", -0.68f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}

				if (col.gameObject.name == "f21") {
				
					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -5.12f, "y", -0.69f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f32") {
				
					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -2.09f, "y", -0.7f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (col.gameObject.name == "f31") {
				
					iTween.MoveTo (col.gameObject, iTween.Hash ("x", -5.78f, "y", -0.6f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				}

				if (GameManager.Instance.cuttedFlowerCount == 9) {
					stopAllWork ();
				}
			}


		}
	}


	/// <summary>
	/// Finishes the stage: plays the done sound and particles, then re-enables the arrow button
	/// that cleaningScript.Start disabled. It raises the arrow to sorting order 50 and pulses it
	/// between scale 1 and 1.2.
	/// </summary>
	private void stopAllWork ()
	{
		workDoneSound.Play ();
		GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("fruitWashingArrow").GetComponent<SpriteRenderer> ().sortingOrder = 50;

		iTween.ScaleTo (GameObject.Find ("fruitWashingArrow"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	/// <summary>
	/// Loops i over 1..2 and j over 1..3, building names "f" + j + i. So exactly f11, f21, f31,
	/// f12, f22 and f32 get a new Drag and their collider back.
	/// </summary>
	private void applyDrag(){

		for (int i = 1; i <= 2; i++) {
			for (int j = 1; j <= 3; j++) {
				GameObject.Find ("f" + j + "" + i).AddComponent<Drag> ();
				GameObject.Find ("f" + j + "" + i).GetComponent<BoxCollider> ().enabled = true;
			}
		}

	}


	/// <summary>
	/// Waits 0.3 s, then loads LoadingScene with scene number 14; unlike the other two stages, no
	/// click sound is played.
	/// </summary>
	private IEnumerator showNextScene()
	{
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 14;
	}

	private void Update ()
	{
	}
}
