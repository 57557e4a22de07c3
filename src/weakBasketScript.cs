/*
 * Detects apples dropped into the basket and settles them there, then unlocks the next-scene
 * button once apple1 has been placed. Start disables nextBtn; OnTriggerEnter acts only when this
 * object is named basketFront and the entering object is apple1 or apple2, and apple1's arrival
 * starts workDone, which enables and pulses nextBtn after one second.
 */
using UnityEngine;
using System.Collections;

public class weakBasketScript : MonoBehaviour
{
	public AudioSource cliclingSound;
	public AudioSource workDoneSound;

	void Start ()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Any other object or basket name is ignored. Each accepted apple loses its Drag component and
	/// has its BoxCollider disabled, so it can neither be dragged out nor trigger again.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		if (transform.name == "basketFront") {
			if (col.gameObject.name == "apple2") {
				cliclingSound.Play ();
				GameObject.Find ("detectedFruitHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				iTween.MoveTo (GameObject.Find ("detectedFruitHand"), iTween.Hash ("x", 2.42f, "y", 0.11f, "time", 1f,
			                                                                        "easetype", iTween.EaseType.linear, "islocal", true)); 
			
			
				iTween.ScaleTo (GameObject.Find ("apple2"), iTween.Hash 
			            ("x", 0.45f, "y", 0.35f, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
				// Parenting to basketFront before the local MoveTo below makes x 0.33, y 0.38 a
				// position inside the basket, and keeps the apple with the basket afterwards.
				GameObject.Find ("apple2").transform.parent = GameObject.Find ("basketFront").transform;
				GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
				// Placing apple2 enables trainOnBtn, while placing apple1 disables it, so the
				// order of drops decides whether the belt button ends up usable.
				GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = true;
				GameObject.Find ("CompltPartical").GetComponent<ParticleSystem> ().Play ();
				Destroy (col.gameObject.GetComponent<Drag> ());
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("apple2"), iTween.Hash 
			          ("x", 0.33f, "y", 0.38f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true)); 
				GameObject.Find ("apple2").GetComponent<SpriteRenderer> ().sortingOrder = 7;
			
				// All three laser sprites are hidden and two are moved; apple1 and apple2 use
				// different target x values, 0.1 and 2.13 versus 1.7 and 0.1.
				GameObject.Find ("okayLaser").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				GameObject.Find ("okayLaser1").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				GameObject.Find ("wrongLaser").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				iTween.MoveTo (GameObject.Find ("okayLaser1"), iTween.Hash ("x", 0.1f, "time", 0.5f, 
			                                                             "easetype", iTween.EaseType.linear, "islocal", true)); 
				iTween.MoveTo (GameObject.Find ("wrongLaser"), iTween.Hash ("x", 2.13f, "time", 0.5f, 
		                                                             "easetype", iTween.EaseType.linear, "islocal", true)); 

			}
			if (col.gameObject.name == "apple1") {
				cliclingSound.Play ();
			
				GameObject.Find ("detectedFruitHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				iTween.ScaleTo (GameObject.Find ("apple1"), iTween.Hash
					           ("x", 0.45f, "y", 0.35f, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("apple1").transform.parent = GameObject.Find ("basketFront").transform;
			
				GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("CompltPartical").GetComponent<ParticleSystem> ().Play ();
				Destroy (col.gameObject.GetComponent<Drag> ());
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("apple1"), iTween.Hash 
						           ("x", -0.36f, "y", 0.38f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true)); 
				GameObject.Find ("apple1").GetComponent<SpriteRenderer> ().sortingOrder = 7;
			
				GameObject.Find ("okayLaser").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				GameObject.Find ("okayLaser1").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				GameObject.Find ("wrongLaser").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				iTween.MoveTo (GameObject.Find ("okayLaser1"), iTween.Hash ("x", 1.7f, "time", 0.5f, 
						                                                    "easetype", iTween.EaseType.linear, "islocal", true)); 
				iTween.MoveTo (GameObject.Find ("wrongLaser"), iTween.Hash ("x", 0.1f, "time", 0.5f, 
						                                                    "easetype", iTween.EaseType.linear, "islocal", true));
				// Only apple1 completes the step; apple2 can be placed before or after it without
				// starting workDone.
				StartCoroutine (workDone ()); 
			}
		}
	}
	/// <summary>
	/// Waits one second, so the apple's one-second move into the basket finishes before nextBtn is
	/// enabled, lifted to sorting order 50 and set pulsing between its scale and 1.2.
	/// </summary>
	IEnumerator workDone ()
	{
		yield return new WaitForSeconds (1f);
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().sortingOrder = 50;
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.8f,
	                                                              "easetype", iTween.EaseType.linear, 
	                                                              "looptype", iTween.LoopType.pingPong, "islocal", true));

		workDoneSound.Play ();

	}

	void Update ()
	{
	}
}
