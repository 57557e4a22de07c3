/*
 * Runs a two-round fragrance step of a flower game. Start shows the chosen flowers, resets the
 * shared detecting flag, disables the controls and turns both fragrance machines to angle 0. Each
 * round goes playButton, offButton, then one press of each machine through fragranceMachine; the
 * second press starts stopShowerMovement, which re-enables the train after six seconds. temp
 * counts machine presses within a round and var counts finished rounds. After the second round,
 * stopAllWork unlocks the arrow, and showNextScene picks scene 4 for a bouquet selection or 12
 * otherwise.
 */
using UnityEngine;
using System.Collections;

public class flowerFragranceScript : MonoBehaviour
{
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound; 
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;

	public bool workFlag;
	/// <summary>
	/// Machine presses in the current round; reset to 0 by stopShowerMovement.
	/// </summary>
	public int temp;
	/// <summary>
	/// Finished rounds; stopAllWork runs when this reaches 2.
	/// </summary>
	public int var;
	public Sprite[] flowers_arr;
	// Use this for initialization
	void Start ()
	{
		//change flower texture
		GameObject.Find("apple1").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[0] - 1];
		GameObject.Find("apple2").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[1]-1];
		GameObject.Find("apple3").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[2]-1];
        // Selections are 1-based, so a value of 3 shows flowers_arr[2]; a value out of range
        // throws. apple4 reuses the first selection.
        GameObject.Find("apple4").GetComponent<SpriteRenderer>().sprite =flowers_arr[GameManager.Instance.flowerSelection[0]-1];

		temp = 0;
		var = 0;

		// Cleared because GameManager is shared between scenes, so the first train run always goes
		// to the first stop.
		GameManager.Instance.detectingFlag = false;
		workFlag = false;
	 
		Camera.main.aspect = 1.5f;

		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.kBottomCenter);


		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("rightOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("leftOnBtn").GetComponent<tk2dButton>().enabled = false;
		// Rotates both machines to z 0 over 2 s, from whatever angle the scene starts with.
		iTween.RotateTo(GameObject.Find("rightFragranceMachine"),iTween.Hash("z",0f,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("leftFragranceMachine"),iTween.Hash("z",0f,"time",2f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;

		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	



	}

	/// <summary>
	/// Machine 1 drives the right-side objects and hides leftHand, and machine 2 the reverse. Any
	/// other number still counts toward temp and plays the sounds.
	/// </summary>
	void fragranceMachine(int machineNo)
	{
		
		
		temp ++;		
		showerSound.Play();
		pickigSound.Play();		
		
		if(machineNo == 1)
		{
			GameObject.Find("rightThaa").GetComponent<ParticleSystem>().Play();
			// The pressed machine's button stays off until offButton, so the second press in a
			// round must use the other machine.
			GameObject.Find("rightOnBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("leftHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
			GameObject.Find("rightFragrance").GetComponent<ParticleSystem>().Play();
		}
		if(machineNo == 2)
		{
			GameObject.Find("leftThaa").GetComponent<ParticleSystem>().Play();
			GameObject.Find("leftOnBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("rightHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
			GameObject.Find("leftFragrance").GetComponent<ParticleSystem>().Play();
		}
		
		
		// The round ends on the second press, for example right then left. Starting the coroutine
		// here, not per press, gives a single 6 s timer per round.
		if(temp == 2)
			StartCoroutine(stopShowerMovement());

	}

	IEnumerator playButton()
	{
	
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;

		beltSound.Play();
		pickigSound.Play();

		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;

		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		
		// First run goes to x 7.24 and sets the shared flag; every later run goes to 14.55.
		if(!GameManager.Instance.detectingFlag)
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",7.24f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = true;

		}
		else
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",14.55f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
			
		
		// Waits out the 1.5 s train move before allowing the train to be closed.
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

		// Both machine buttons are enabled together, so either can be pressed first in the round.
		GameObject.Find("rightOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("leftOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
	
		
		
		
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("rightHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("leftHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
						

	}


	IEnumerator stopShowerMovement()
	{
		// temp is reset before the wait, so the next round's presses count from zero. var goes 1
		// after the first round and 2 after the second.
		temp = 0;
		var++;
		yield return new WaitForSeconds(6f);
        
        showerSound.Stop();
		
		// Both fragrance systems are stopped, since both played during the round.
		GameObject.Find("rightFragrance").GetComponent<ParticleSystem>().Stop ();
		GameObject.Find("leftFragrance").GetComponent<ParticleSystem>().Stop ();

		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;


		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("spiralParticles").GetComponent<ParticleSystem>().Play();
		
		// Trace: round one leaves var at 1 and re-enables the train; round two reaches 2 and ends
		// the step.
		if(var == 2)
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
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// Leaves the train button off and the arrow pulsing at sorting order 50 as the only way
		// forward.
		workFlag = false;
	}
	
	
	IEnumerator showNextScene()
	{
		cliclingSound.Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("LoadingScene");
        // A selection of exactly "bouquet" sends the loading scene to scene 4; any other value,
        // null included, sends it to 12.
        if (GameManager.Instance.selection == "bouquet")
        {
            LoadingScene.SceneNumber = 4;
        }
        else
        {
            LoadingScene.SceneNumber = 12;
        }
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
