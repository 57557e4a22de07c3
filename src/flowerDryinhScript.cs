/*
 * Runs one three-round drying step of a flower game. Start puts the chosen flower sprites in
 * place, resets the shared detecting flag and disables the controls. Each round goes playButton,
 * offButton, showerOnBtn, stopShowerMovement: the train line moves one stop, the belt stops and
 * the shower is enabled, then six seconds of drying re-enable the train. The count in temp and the
 * flags myFlag and GameManager.Instance.detectingFlag carry progress between these methods. After
 * the third shower run, stopAllWork unlocks the arrow, whose showNextScene loads the loading scene
 * with scene number 7.
 */
using UnityEngine;
using System.Collections;

public class flowerDryinhScript : MonoBehaviour
{
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound; 
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;

	public bool workFlag;
	/// <summary>
	/// With GameManager.Instance.detectingFlag, this picks which of three stops playButton moves
	/// the train line to; it stays false until the second train run.
	/// </summary>
	public bool myFlag;
	/// <summary>
	/// Counts shower runs; stopShowerMovement finishes the step when it reaches 3.
	/// </summary>
	public int temp;
	public Sprite[] flowers_arr;
	// Use this for initialization
	void Start ()
	{
		//change flower texture
		GameObject.Find("apple1").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[0] - 1];
		GameObject.Find("apple2").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[1]-1];
		GameObject.Find("apple3").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[2]-1];
        GameObject.Find("apple4").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[0]-1];


		myFlag = false;
		// The flag lives on the shared GameManager instance, so it is cleared here; otherwise a
		// value left by an earlier scene would skip the first train stop.
		GameManager.Instance.detectingFlag = false;

        workFlag = false;
		temp = 0;
	 
		Camera.main.aspect = 1.5f;

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.kBottomCenter);


		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("dryingParticles").GetComponent<ParticleSystem>().Stop();

		// trainOnBtn is not touched here, so it is the control left usable to start the first
		// round.
		GameObject.Find("showerOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;

		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	



	}

	void showerOnBtn()
	{
		
		
		// Incremented on press; stopShowerMovement reads it only after the drying delay.
		temp ++;		
		showerSound.Play();
		pickigSound.Play();		
	
		// Stays disabled until offButton runs again, so each round allows one shower.
		GameObject.Find("showerOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		
		
		
		GameObject.Find("clipperParticles1").GetComponent<ParticleSystem>().Play();
	
		GameObject.Find("dryingParticles").GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(stopShowerMovement());

	}

	IEnumerator playButton()
	{
	
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;

		beltSound.Play();
		pickigSound.Play();
		
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		
		// Moves the hint hand off its looping path and hides it while the train runs.
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		
		// First run (detectingFlag false) goes to x 4.5 and sets the flag; second run goes to 8.7
		// and sets myFlag; every later run goes to 12.93.
		if(!GameManager.Instance.detectingFlag)
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = true;

		}
        else if(!myFlag)
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",8.7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			myFlag = true;
		}
		else
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",12.93f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
		// Matches the 1.5 s train move, so the close button only works once the train has stopped.
		yield return new WaitForSeconds(1.5f);
		
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
	}
	void offButton()
	{

		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;

		beltSound.Stop();
		pickigSound.Play();

		// Enabling only the shower button makes the shower the next action in the round.
		GameObject.Find("showerOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
		
		
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
						

	}


	IEnumerator stopShowerMovement()
	{
		// Drying lasts 6 s, and after a further 0.5 s the train button comes back for the next
		// round.
		yield return new WaitForSeconds(6f);		
        showerSound.Stop();		
		GameObject.Find("dryingParticles").GetComponent<ParticleSystem>().Stop ();


		yield return new WaitForSeconds(0.5f);
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;


		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();

		// temp is never reset, so this fires once, after the third shower.
		if(temp == 3)
		{
			stopAllWork();		
		}
		
		
	}

	void stopAllWork()
	{
		workDoneSound.Play();
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
		// Enabling and pulsing the arrow at sorting order 50 marks the step as finished.
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;

		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		workFlag = false;
	}
	
	
	IEnumerator showNextScene()
	{
		cliclingSound.Play();
		// The short delay lets the click sound begin before the scene is replaced.
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("LoadingScene");
		// The loading scene is told which scene to open next.
		LoadingScene.SceneNumber=7;
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
