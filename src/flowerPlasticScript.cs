/*
 * Drives a three-round wrapping stage. Start shows either the bouquet set or the mala set of
 * sprites and fills them with the three flowers stored in GameManager.Instance.flowerSelection.
 * Each round runs playButton to move the train line, then offButton to stop it and lower the cover
 * machine, then machineOnBtn to shake and raise the cover and bring one shoper sprite forward. The
 * handlers hand control on by enabling each other's tk2dButton, and temp counts finished rounds.
 * After the third round stopAllWork enables fruitWashingArrow, and showNextScene moves on to
 * loading scene number 14.
 */
using UnityEngine;
using System.Collections;

public class flowerPlasticScript : MonoBehaviour {
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;

	public bool workFlag;
	public bool myFlag;

	/// <summary>
	/// Counts completed machineOnBtn runs; the values 1 to 3 choose which shoper sprite is raised,
	/// and 3 ends the stage.
	/// </summary>
	public int temp;
	public int var;
	/// <summary>
	/// Walks the three-entry flowerSelection array cyclically while Start assigns sprites.
	/// </summary>
	public int index;

	/// <summary>
	/// A selection value n from flowerSelection uses element n-1.
	/// </summary>
	public Sprite[] flowers_arr;

	// Use this for initialization
	void Start () {
		index=0;
		if(GameManager.Instance.selection == "bouquet"){
			// Bouquet layout: four bouquet and four shoper sprites, then a 4 by 4 grid named apple
			// plus row digit then column digit, e.g. k=2, j=1 gives apple21.
			for(int i=1;i<=4;i++){
				GameObject.Find("bouquet"+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("shoper"+i).GetComponent<SpriteRenderer>().enabled = true;
			}
			for(int j=1;j<=4;j++){
				for(int k=1;k<=4;k++){
					GameObject.Find("apple"+k+""+j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			// index is not reset per column, so the three picks repeat through all sixteen
			// sprites: apple11, apple21 and apple31 get entries 0, 1 and 2, apple41 wraps back to
			// 0, and apple12 gets 1.
			for(int j=1;j<=4;j++){
				for(int k=1;k<=4;k++){
					GameObject.Find("apple"+k+""+j).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					// Wrapping at 3 keeps index inside the three-element flowerSelection array.
					if(index==3){
						index=0;
					}
				}
			}
		}
		// Mala layout: shoper names double the digit (shoper11 to shoper44), and the 6 by 4 grid
		// repeats the row digit, e.g. k=2, j=1 gives apple221.
		if(GameManager.Instance.selection == "mala"){
			for(int i=1;i<=4;i++){
				GameObject.Find("mala"+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("shoper"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
			}
			for(int j=1;j<=4;j++){
				for(int k=1;k<=6;k++){
					GameObject.Find("apple"+k+""+k+""+j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			for(int j=1;j<=4;j++){
				for(int k=1;k<=6;k++){
					GameObject.Find("apple"+k+""+k+""+j).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					if(index==3){
						index=0;
					}
				}
			}
		}
		// circleMala uses the same objects and the same fill as mala.
		if(GameManager.Instance.selection == "circleMala"){
			for(int i=1;i<=4;i++){
				GameObject.Find("mala"+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("shoper"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
			}
			for(int j=1;j<=4;j++){
				for(int k=1;k<=6;k++){
					GameObject.Find("apple"+k+""+k+""+j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			for(int j=1;j<=4;j++){
				for(int k=1;k<=6;k++){
					GameObject.Find("apple"+k+""+k+""+j).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					if(index==3){
						index=0;
					}
				}
			}	
		}
		myFlag = false;
		var=0;
		GameManager.Instance.detectingFlag = false;
		workFlag=false;
		temp=0;
		// Forces a 3:2 aspect ratio on the main camera.
		Camera.main.aspect=1.5f;



		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomLeft);

		// The bolts animation, the arrow, the machine-on button and the train-close button start
		// off; the step handlers switch them on in turn.
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		// Loops detectingHand back and forth to (3.96, -1.32) once a second as a pointer; the
		// handlers hide it with sortingOrder -1 and restart this loop when the next step opens.
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}
	/// <summary>
	/// temp is incremented first, so the first run uses temp 1 and raises shoper1 for a bouquet, or
	/// shoper11 for the mala layouts.
	/// </summary>
	IEnumerator machineOnBtn(){
		GameObject.Find("clipperParticles1").GetComponent<ParticleSystem>().Play();
		temp++;
		showerSound.Play();
		pickigSound.Play();
		// Disabled at once so a second tap cannot start an overlapping round; offButton is the
		// only place in this class that enables it.
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		// Shakes the cover for 2 seconds, then lifts it to y 6.87 over 5 seconds; the 5 second
		// wait below matches that move.
		iTween.ShakeRotation(GameObject.Find("plasticCoverMachine"),iTween.Hash("z",0.4f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		yield return new WaitForSeconds(2.0f);
		iTween.MoveTo(GameObject.Find("plasticCoverMachine"),iTween.Hash("y",6.87f,"time",5.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		if(GameManager.Instance.selection == "bouquet"){
			if(temp == 1){
				GameObject.Find("shoper1").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
			if(temp == 2){
				GameObject.Find("shoper2").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
			if(temp == 3){
				GameObject.Find("shoper3").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
		}
		else{
			if(temp == 1){
				GameObject.Find("shoper11").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
			if(temp == 2){
				GameObject.Find("shoper22").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
			if(temp == 3){
				GameObject.Find("shoper33").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
		}
		yield return new WaitForSeconds(5.0f);
		// A shake with z 0 settles the cover's rotation after the looping shake.
		iTween.ShakeRotation(GameObject.Find("plasticCoverMachine"),iTween.Hash("z",0.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		showerSound.Stop();
		// Reopens the train button for the next round; on the third round stopAllWork below
		// disables it again straight away.
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
		if(temp == 3){
			stopAllWork();
		}
	}
	/// <summary>
	/// Each press moves trainLine further right: first to x 4.7 (detectingFlag false), then to 10.4
	/// (myFlag false), then to 15.5 for any later press. Start clears both flags.
	/// </summary>
	IEnumerator playButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
		beltSound.Play();
		pickigSound.Play();
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.50,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		if(!GameManager.Instance.detectingFlag){
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",4.7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = true;
		}
		else{
			if(!myFlag){
				iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",10.4f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
				myFlag = true;
			}
			else{
				iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",15.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			} 
		}
		// The 1.5 second wait matches the train move, so trainCloseBtn only becomes usable once
		// the line has stopped.
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Ends the belt run and opens the cover step: machineOnBtn is enabled, both train buttons are
	/// disabled, and the cover drops back to y 2.55 over 1 second.
	/// </summary>
	void offButton(){
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop();
		pickigSound.Play();
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.50,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		// sortingOrder 120 draws showerHand above the other sprites as the hint; machineOnBtn
		// hides it again with -1.
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = 120;
		iTween.MoveTo(GameObject.Find("plasticCoverMachine"),iTween.Hash("y",2.55f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
	}

	/// <summary>
	/// Final state after the third round: detectingHand is hidden, the train button is off, and
	/// fruitWashingArrow is enabled, drawn at order 50 and pulsing to 1.2 scale.
	/// </summary>
	void stopAllWork(){
		workDoneSound.Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;

		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		workFlag=false;
	}
	/// <summary>
	/// Plays the click and waits 0.3 seconds so it can be heard before switching to LoadingScene.
	/// </summary>
	IEnumerator showNextScene(){
		cliclingSound.Play();
		yield return new WaitForSeconds (.3f);

		Application.LoadLevel("LoadingScene");
		// SceneNumber is a static field, so the value 14 is not tied to this scene's objects.
		LoadingScene.SceneNumber=14;
	}
	// Update is called once per frame
	void Update () {
	}
}
