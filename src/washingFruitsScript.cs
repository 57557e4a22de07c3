/*
 * Drives a timed fruit-washing scene where each button press plays one step and enables the
 * control for the next. Start fills three apple sprites from GameManager.Instance.flowerSelection
 * and disables the later controls; showerOnBtn, playButton, offButton and showNextScene are not
 * called inside this class. showerOnBtn starts stopShowerMovement, which chains into
 * stopBrushMovement, so one press plays a fixed thirteen-second wash.
 * GameManager.Instance.detectingFlag alternates playButton between two passes, and the second pass
 * sets workFlag so the following wash ends in stopAllWork, which enables fruitWashingArrow.
 */
using UnityEngine;
using System.Collections;

public class washingFruitsScript : MonoBehaviour
{
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;
	/// <summary>
	/// Set true only by the second pass of playButton; stopBrushMovement reads it when a wash ends
	/// and calls stopAllWork, which clears it.
	/// </summary>
	public bool workFlag;
	/// <summary>
	/// Indexed by the 1-based values in GameManager.Instance.flowerSelection: a selection of 1
	/// picks element 0, while 0 or a value above the array length throws IndexOutOfRangeException.
	/// </summary>
	public Sprite[] flowers_arr;

	void Start ()
	{
		
		
		GameObject.Find ("apple1").GetComponent<SpriteRenderer> ().sprite = 
			flowers_arr [((GameManager.Instance.flowerSelection [0]) - 1)];
		GameObject.Find ("apple2").GetComponent<SpriteRenderer> ().sprite = 
			flowers_arr [((GameManager.Instance.flowerSelection [1]) - 1)];
		GameObject.Find ("apple3").GetComponent<SpriteRenderer> ().sprite = 
			flowers_arr [((GameManager.Instance.flowerSelection [2]) - 1)];
		// Resets the shared flag so the first playButton run in this scene takes the first-pass
		// branch, whatever an earlier scene left in it.
		GameManager.Instance.detectingFlag = false;
		workFlag = false;
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.static_bottom);
		// trainOnBtn is not disabled here, so whether the first step is usable depends on its
		// state in the scene.
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("showerParticles").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("leftBrushRoller").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("rightBrushRoller").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("showerOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		// The looping ping-pong makes the hint hand bob between its current position and this
		// point.
		iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, 
		                                                               "looptype", iTween.LoopType.pingPong, "islocal", true)); 
	}
	/// <summary>
	/// Disables its own button first so a second press cannot start overlapping washes; the wash
	/// itself is finished by the stopShowerMovement chain.
	/// </summary>
	void showerOnBtn ()
	{
		showerSound.Play ();
		pickigSound.Play ();
		GameObject.Find ("showerOnBtn").GetComponent<tk2dButton> ().enabled = false;
		// Throughout the class, sorting order -1 pushes a sprite behind others and 12 or more
		// brings it forward, which is how hints and dust are shown and hidden.
		GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		iTween.MoveTo (GameObject.Find ("showerHand"), iTween.Hash ("x", 0.48f, "y", -0.22, "time", 1f,
		                                                            "easetype", iTween.EaseType.linear, "islocal", true)); 

		GameObject.Find ("clipperParticles1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("showerParticles").GetComponent<ParticleSystem> ().Play ();
		// The shower sweeps back and forth toward x 1.83 until stopBrushMovement moves it away and
		// stops it.
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", 1.83f, "time", 1f, 
		                                                        "easetype", iTween.EaseType.linear, 
		                                                        "looptype", iTween.LoopType.pingPong, "islocal", true)); 
		StartCoroutine (stopShowerMovement ());
	}
	/// <summary>
	/// Runs the belt pass; the 1.5 s waits line up with the 1.5 s trainLine moves so the close
	/// button only becomes usable after the line stops.
	/// </summary>
	IEnumerator playButton ()
	{
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;
		beltSound.Play ();
		pickigSound.Play ();
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.74f, "y", -1.5, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, "islocal", true)); 
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		// First pass: the flag is false, so the line moves once to x 7.14 and the flag flips to
		// true. Second pass: the line sweeps to 17, snaps back to 0.13, re-dirties the apples and
		// returns to 7.14, then clears the flag and sets workFlag.
		if (!GameManager.Instance.detectingFlag) {
			iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 7.14f, 
			                                                            "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true)); 
			GameManager.Instance.detectingFlag = true;
		} else { 
			iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 17f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true)); 
			yield return new WaitForSeconds (2f); 
			// With speed 1000 the 16.87-unit return takes about 0.017 s, so it completes inside
			// the following 0.1 s wait.
			iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 0.13f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true)); 
			yield return new WaitForSeconds (0.1f);

			// Heavy dust is shown and light dust hidden again, so the next wash starts from dirty
			// fruit.
			for (int i=1; i<=3; i++) {
				GameObject.Find ("apple" + i + "Dust").GetComponent<SpriteRenderer> ().sortingOrder = 8;

			}
			for (int i=1; i<=3; i++) {
				GameObject.Find ("apple" + i + "LightDust").GetComponent<SpriteRenderer> ().sortingOrder = -1;
				
			}
			iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 7.14f, "time", 1.5f, 
			                                                           "easetype", iTween.EaseType.linear, "islocal", true)); 
			GameManager.Instance.detectingFlag = false;
			workFlag = true;
		}
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, 
		                                                               "looptype", iTween.LoopType.pingPong, "islocal", true)); 
		GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();
	}
	/// <summary>
	/// Stops the belt and enables only the shower button, so a wash can follow; trainOnBtn stays
	/// disabled until stopBrushMovement re-enables it.
	/// </summary>
	void offButton ()
	{
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		beltSound.Stop ();
		pickigSound.Play ();
		
		GameObject.Find ("showerOnBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.74f, "y", -1.5, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, "islocal", true)); 
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		// The hint moves to the shower control, which offButton has just made usable.
		iTween.MoveTo (GameObject.Find ("showerHand"), iTween.Hash ("x", 0.61f, "y", -0.09f, "time", 1f,
		                                                            "easetype", iTween.EaseType.linear,
		                                                            "looptype", iTween.LoopType.pingPong, "islocal", true)); 
		GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
	}
	/// <summary>
	/// Runs the first three seconds of a wash, one second per step: brushes close in, rollers
	/// start, then brush parts rock to plus or minus 10 degrees while the brushes ping-pong between
	/// plus or minus 3.69 and 4 to scrub.
	/// </summary>
	IEnumerator stopShowerMovement ()
	{
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("leftBrush"), iTween.Hash ("x", -3.69f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true)); 
		iTween.MoveTo (GameObject.Find ("rightBrush"), iTween.Hash ("x", 3.69f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true)); 


		yield return new WaitForSeconds (1f);
		GameObject.Find ("leftBrushRoller").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("rightBrushRoller").GetComponent<Animator> ().enabled = true;
		yield return new WaitForSeconds (1f);
		iTween.RotateTo (GameObject.Find ("leftBrushPart"), iTween.Hash ("z", -10f, "time", 0.8f, 
		                                                                 "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		iTween.RotateTo (GameObject.Find ("rightBrushPart"), iTween.Hash ("z", 10f, "time", 0.8f, 
		                                                                  "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	
		iTween.MoveTo (GameObject.Find ("leftBrush"), iTween.Hash ("x", -4f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true)); 
		iTween.MoveTo (GameObject.Find ("rightBrush"), iTween.Hash ("x", 4f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		StartCoroutine (stopBrushMovement ());
		
	}
	/// <summary>
	/// Finishes the wash started three seconds earlier: after 4 s heavy dust gives way to light
	/// dust, after 3 s more the light dust goes, after 2 s more the brushes and shower move back,
	/// and after a final second everything stops, 13 s after showerOnBtn.
	/// </summary>
	IEnumerator stopBrushMovement ()
	{
		yield return new WaitForSeconds (4f);  
		for (int i=1; i<=3; i++) {
			GameObject.Find ("apple" + i + "Dust").GetComponent<SpriteRenderer> ().sortingOrder = -1;
			
		}
		for (int i=1; i<=3; i++) {
			GameObject.Find ("apple" + i + "LightDust").GetComponent<SpriteRenderer> ().sortingOrder = 8;
			
		}
		yield return new WaitForSeconds (3f);  
		for (int i=1; i<=3; i++) {
			GameObject.Find ("apple" + i + "LightDust").GetComponent<SpriteRenderer> ().sortingOrder = -1;
			
		}

		yield return new WaitForSeconds (2f);  
		iTween.MoveTo (GameObject.Find ("rightBrushPart"), iTween.Hash ("x", -1.21f, "y", -0.47f, "time", 1f,
		                                                                "easetype", iTween.EaseType.linear, "islocal", true)); 
		iTween.MoveTo (GameObject.Find ("leftBrushPart"), iTween.Hash ("x", 1.18f, "y", -0.49f, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("leftBrushPart"), iTween.Hash ("z", -94.5f, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("rightBrushPart"), iTween.Hash ("z", 94.5f, "time", 0.8f, "easetype", iTween.EaseType.linear, "islocal", true)); 
		iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("x", -1.82f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true)); 
		GameObject.Find ("leftBrushRoller").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("rightBrushRoller").GetComponent<Animator> ().enabled = false;
		yield return new WaitForSeconds (1f);  
		
		// iTween.Stop halts every tween on these objects, including the looping ones started by
		// stopShowerMovement, which would otherwise keep running.
		iTween.Stop (GameObject.Find ("rightBrushPart"));
		iTween.Stop (GameObject.Find ("leftBrushPart"));
		iTween.Stop (GameObject.Find ("leftBrush"));
		
		iTween.Stop (GameObject.Find ("rightBrush"));
		iTween.Stop (GameObject.Find ("shower"));
		showerSound.Stop ();
		GameObject.Find ("showerParticles").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.97f, "y", -1.29f, "time", 1f,
		                                                               "easetype", iTween.EaseType.linear, 
		                                                               "looptype", iTween.LoopType.pingPong, "islocal", true)); 
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		// Opens the next belt pass; if workFlag is set, stopAllWork disables this button again at
		// once.
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = true;
		if (workFlag) {
			stopAllWork ();
		}
	}
	/// <summary>
	/// Ends the task: plays the done sound and particles, disables trainOnBtn and enables the
	/// pulsing fruitWashingArrow; clearing workFlag keeps a later wash from repeating this.
	/// </summary>
	void stopAllWork ()
	{
		workDoneSound.Play ();
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("fruitWashingArrow").GetComponent<SpriteRenderer> ().sortingOrder = 50;
		iTween.ScaleTo (GameObject.Find ("fruitWashingArrow"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.8f,
		                                                                    "easetype", iTween.EaseType.linear, 
		                                                                    "looptype", iTween.LoopType.pingPong, "islocal", true));

		workFlag = false;
	}
	IEnumerator showNextScene ()
	{
		cliclingSound.Play ();
		// The 0.3 s wait lets the click sound start before the scene is replaced.
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 6;
	}
	void Update ()
	{
		
	}
}
