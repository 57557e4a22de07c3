/*
 * Runs the scanning stage. Start puts the three chosen flowers on apple1, on apple2 and its copy
 * apple22, and on apple3. playButton, offButton and scannerButton then hand control on by enabling
 * each other's buttons. playButton alternates on detectingFlag between a short train move and a
 * longer sequence that reveals apple22 and apple2. scannerButton alternates on scannerFlag between
 * marking apple2 and apple1 as weak and making them draggable; both flags live on GameManager.
 * showNextScene moves on to loading scene number 8.
 */
using UnityEngine;
using System.Collections;

public class fruitDetectingScript : MonoBehaviour {
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource beltSound;
	public AudioSource goToNext;
	public AudioSource scanningSound;
	public AudioSource weakSound;
	public AudioSource clickingSound;

	/// <summary>
	/// A selection value n from flowerSelection uses element n-1.
	/// </summary>
	public Sprite[] flowers_arr;

	// Use this for initialization
	void Start () {
		// apple2 and apple22 both show the second pick.
		GameObject.Find("apple1").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[0]-1];
		GameObject.Find("apple2").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[1]-1];
		GameObject.Find("apple22").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[1]-1];
		GameObject.Find("apple3").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[2]-1];
		
		
		
		
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomLeft);

		// Cleared so that the first playButton press and the first scannerButton press take their
		// first branches.
		GameManager.Instance.detectingFlag = false;
		GameManager.Instance.scannerFlag = false;
		// Forces a 3:2 aspect ratio on the main camera.
		Camera.main.aspect=1.5f;
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("scannerHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("scannerOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		// weakApple and weakApple1 become children of apple2 and apple1, so they move with those
		// sprites until playButton re-parents weakApple.
		GameObject.Find("weakApple").transform.parent = GameObject.Find("apple2").transform;
		GameObject.Find("weakApple1").transform.parent = GameObject.Find("apple1").transform;
	}
	/// <summary>
	/// The first press (detectingFlag false) moves trainLine to x 8.05 and sets the flag; the
	/// second press runs the longer branch and clears it, so presses alternate.
	/// </summary>
	IEnumerator playButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
		beltSound.Play();
		pickigSound.Play();
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		
		if(!GameManager.Instance.detectingFlag){
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",8.05f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));

			
			GameManager.Instance.detectingFlag = true;
		}
		else{
			// Moves the line out to x 18 and waits 2 seconds for it, then reveals apple22 with its
			// leaf and dirt and turns on its BoxCollider.
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",18.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(2.0f);
			GameObject.Find("apple22").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("apple22").GetComponent<SpriteRenderer>().sortingOrder = 7;
			GameObject.Find("leaf22").GetComponent<SpriteRenderer>().sortingOrder = 3;
			GameObject.Find("apple22Dirt").GetComponent<SpriteRenderer>().sortingOrder = 8;
			// From here weakApple follows detectionFruit instead of apple2.
			GameObject.Find("weakApple").transform.parent = GameObject.Find("detectionFruit").transform;
			// At speed 1000 the 17.87 unit jump from 18 back to 0.13 takes about 0.018 seconds,
			// well inside the 0.1 second wait, so it acts as a snap before the normal 1.5 second
			// move to 8.05.
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",0.13f,"speed",1000.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(0.1f);
			
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",8.05f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));


			GameObject.Find("apple2").GetComponent<SpriteRenderer>().sortingOrder = 7;
			GameObject.Find("apple1Dirt").GetComponent<SpriteRenderer>().sortingOrder = 8;
			GameObject.Find("apple2Dirt").GetComponent<SpriteRenderer>().sortingOrder = 8;

			GameManager.Instance.detectingFlag = false;
		}
		// Waits out the 1.5 second move before showing detectingHand and enabling trainCloseBtn.
		yield return new WaitForSeconds(1.5f);
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Sweeps checkingLaser for 3 seconds, then swaps to the okay and wrong laser sprites and
	/// points detectedFruitHand at the result.
	/// </summary>
	IEnumerator scannerButton(){
		pickigSound.Play();
		scanningSound.Play();
		weakSound.Play();
		GameObject.Find("scannerOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("scannerParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("scannerHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		iTween.MoveTo(GameObject.Find("checkingLaser"),iTween.Hash("x",2.45f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("checkingLaser").GetComponent<SpriteRenderer>().sortingOrder = 9;
		GameObject.Find("checkingLaser1").GetComponent<SpriteRenderer>().sortingOrder = 9;
		yield return new WaitForSeconds(3.0f);
		scanningSound.Stop();
		GameObject.Find("checkingLaser").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("checkingLaser1").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("okayLaser").GetComponent<SpriteRenderer>().sortingOrder = 8;
		GameObject.Find("okayLaser1").GetComponent<SpriteRenderer>().sortingOrder = 8;
		GameObject.Find("wrongLaser").GetComponent<SpriteRenderer>().sortingOrder = 8;
		GameObject.Find("detectedFruitHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find("detectedFruitHand"),iTween.Hash("x",1.57f,"y",-1.47f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// The first scan marks apple2: it shows weakApple, adds a Drag component and squashes
		// apple2 to 1.1 by 0.9 in a loop. The second scan does the same for apple1 and weakApple1
		// and clears scannerFlag.
		if(!GameManager.Instance.scannerFlag){

			GameObject.Find("weakApple").GetComponent<SpriteRenderer>().sortingOrder=8;

			GameObject.Find("apple2").AddComponent<Drag>();
			GameManager.Instance.scannerFlag = true;

			iTween.ScaleTo(GameObject.Find("apple2"),iTween.Hash("x",1.1f,"y",0.9f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		}
		else{
			GameObject.Find("weakApple1").GetComponent<SpriteRenderer>().sortingOrder=8;

			GameObject.Find("apple1").AddComponent<Drag>();
			GameManager.Instance.scannerFlag = false;
			iTween.ScaleTo(GameObject.Find("apple1"),iTween.Hash("x",1.1f,"y",0.9f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));

		}
	}
	/// <summary>
	/// Stops the belt and opens the scanner step by showing scannerHand and enabling scannerOnBtn.
	/// </summary>
	void offButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop();
		pickigSound.Play();
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("scannerHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("scannerOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		
		GameObject.Find("scannerOnBtn").GetComponent<tk2dButton>().enabled = true;
	}
	/// <summary>
	/// Plays the click and waits 0.3 seconds before loading LoadingScene; SceneNumber is static, so
	/// the value 8 is not tied to this scene's objects.
	/// </summary>
	IEnumerator showNextScene(){
		clickingSound.Play();
		yield return new WaitForSeconds (.3f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber=8;
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
