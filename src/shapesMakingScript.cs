/*
 * Drives the shapes-making machine scene, starting with an intro: Start disables the buttons, pans
 * the tk2d camera out and back over eight seconds, then resets state and enables the back, forward
 * and machine buttons. machineBtn starts the machine, after which playButton and offButton
 * alternate once per apple. The index field picks which apple the belt moves and which one becomes
 * draggable, so each apple needs one playButton followed by one offButton. moveNext and moveBack
 * pan the camera between x 0 and 8.79 and pass control between the forward and back buttons
 * through iTween completion callbacks. showNextScene leaves for LoadingScene.
 */
using UnityEngine;
using System.Collections;

public class shapesMakingScript : MonoBehaviour {

	//sound varibales
	public AudioSource pickigSound, workDoneSound, cliclingSound, goToNext, beltSound, showerSound;
	/// <summary>
	/// Both flags are set to false, and temp to 0, at the end of the intro. index names the current
	/// apple and starts at 1.
	/// </summary>
	public bool workFlag, myFlag;
	public int temp, index;
	// Use this for initialization
	 IEnumerator Start () {
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);
		GameObject.Find("wheels").GetComponent<Animator>().enabled = false;
		GameObject.Find("nidle").GetComponent<Animator>().enabled = false;
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("farwordBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Gud1").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Gud2").GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(1);
		// The two four-second waits match the tween times, so the outward pan finishes before the
		// return pan starts and the controls unlock only after the camera is back at x 0.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",8.79f,"time",4.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(4);
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",0f,"time",4.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(4f);
		index = 1;
		myFlag = false;
		GameManager.Instance.detectingFlag = false;
		workFlag = false;
		temp = 0;
		// Forces a 3:2 aspect ratio on the main camera.
		Camera.main.aspect = 1.5f;
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machineHand").GetComponent<SpriteRenderer>().sortingOrder = 100;
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("farwordBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Gud2").GetComponent<ParticleSystem>().Play();
	}
	void machineBtn(){
		showerSound.Play();
		GameObject.Find("wheels").GetComponent<Animator>().enabled = true;
		GameObject.Find("nidle").GetComponent<Animator>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 100;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
		iTween.ShakeRotation(GameObject.Find("machine"), iTween.Hash("z",0.2f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		pickigSound.Play();
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machineHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("machineParticles").GetComponent<ParticleSystem>().Play();
	}
	IEnumerator playButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
		beltSound.Play();
		pickigSound.Play();
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		// Moves apple1, apple2 or apple3 according to index. The wait matches the 1.5 s tween, so
		// the stop button unlocks only once the apple has arrived.
		iTween.MoveTo(GameObject.Find("apple"+index), iTween.Hash("x",-4.79f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
	}
	void offButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop();
		pickigSound.Play();
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("dragHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		// Makes the apple that was just moved draggable, and only then advances index. For
		// example, with index 1, apple1 gets Drag and index becomes 2, so the next playButton
		// moves apple2.
		GameObject.Find("apple"+index).AddComponent<Drag>();
		index++;
	}
	IEnumerator showNextScene(){
		cliclingSound.Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 9;
	}
	void moveNext(){
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(GameObject.Find("farwordBtn"), iTween.Hash("x",1.0f,"y",1.0f,"speed",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		// This pan has no islocal, so x is a world position. When it ends, iTween calls
		// stopFarwordMovement on this object, which disables the forward button and starts the
		// back button pulsing.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",8.79f,"speed",3.0f,"easetype",iTween.EaseType.linear, "onComplete","stopFarwordMovement","onCompleteTarget",this.gameObject));
	}
	void stopMovement(){
		iTween.Stop(GameObject.Find("tk2dCamera"));
	}
	void moveBack(){
		GameObject.Find("farwordBtn").GetComponent<tk2dButton>().enabled = true;
		iTween.ScaleTo(GameObject.Find("backBtn"), iTween.Hash("x",1.0f,"y",1.0f,"speed",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		// Mirrors moveNext: on reaching x 0, stopBackMovement disables the back button and starts
		// the forward button pulsing.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x",0f,"speed",3.0f,"easetype",iTween.EaseType.linear,"onComplete","stopBackMovement","onCompleteTarget",this.gameObject));
	}
	void stopFarwordMovement(){
		GameObject.Find("farwordBtn").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("backBtn"), iTween.Hash("x",1.1f,"y",1.1f,"speed",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = true;
	}
	void stopBackMovement(){
		GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("farwordBtn"), iTween.Hash("x",1.1f,"y",1.1f,"speed",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("farwordBtn").GetComponent<tk2dButton>().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
