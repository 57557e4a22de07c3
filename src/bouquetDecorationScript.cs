/*
 * Sets up the bouquet scene and moves the conveyor forward one flower at a time. Start assigns the
 * apple sprites from GameManager.Instance.flowerSelection, resets bouquetCount and the local
 * counters, disables the bolts animation and two buttons, and lowers the hanger. playButton runs
 * the belt to a stop chosen by iteration. offButton makes the flower at that stop draggable and
 * advances iteration, wrapping after 4. showNextScene leaves for LoadingScene.
 */
using UnityEngine;
using System.Collections;

public class bouquetDecorationScript : MonoBehaviour {

	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;

	public bool workFlag;
	public bool myFlag;
	public int temp;
	public int iteration;

	public Sprite[] flowers_arr;
	// Use this for initialization
	void Start ()
	{
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BANNER_BOTTOM);

		// flowerSelection holds 1-based indices, so a selection of 1 picks flowers_arr[0].
		GameObject.Find("apple1").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[0]-1];

		GameObject.Find("apple2").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[1]-1];

		GameObject.Find("apple3").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[2]-1];

		GameObject.Find("apple4").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[0]-1];

		GameManager.Instance.bouquetCount = 0;

		myFlag = false;

		iteration = 1;

		GameManager.Instance.detectingFlag = false;

		workFlag = false;
		temp = 0;

		// Forces a 3:2 camera aspect, whatever the screen shape.
		Camera.main.aspect = 1.5f;

		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		
		iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 1.65f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

	}

	IEnumerator playButton(){
		
		GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
		
		beltSound.Play ();
		
		pickigSound.Play ();
		
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;

		// iteration picks one of four belt stops: x 5.76, 9.33, 13.03 or 16.8. Any value outside 1
		// to 4 leaves trainLine where it is.
		if(iteration == 1 )
		{
			iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 5.76f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		if(iteration == 2 )
		{
			iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 9.33f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		if(iteration == 3 )
		{
			iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 13.03f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		if(iteration == 4)
		{
			iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 16.8f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		
		// Waits the same 1.5 seconds as the belt tween before trainCloseBtn becomes usable.
		yield return new WaitForSeconds (1.5f);

		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;

	}

	/// <summary>
	/// Adds Drag only to the flower matching the current iteration, so it can be dragged into the
	/// bouquet trigger, which removes Drag again. Both train buttons end up disabled here;
	/// bouquetCollider re-enables trainOnBtn once a flower lands.
	/// </summary>
	void offButton(){
		
		if(iteration == 1)
		{
			GameObject.Find("apple1").AddComponent<Drag>();
		}
		if(iteration == 2)
		{
			GameObject.Find("apple2").AddComponent<Drag>();
		}
		if (iteration == 3)
		{
			GameObject.Find("apple3").AddComponent<Drag>();
		}
		if (iteration == 4)
		{
			GameObject.Find("apple4").AddComponent<Drag>();
		}
		
		// Wraps 4 to 5 back to 1. On wrap, all four flowers get sorting order 15 so they draw in
		// front for the next pass.
		iteration++;
		if(iteration == 5)
		{
			iteration = 1; 
			for(int i = 1; i<=4;i++){
				GameObject.Find("apple"+i).GetComponent<SpriteRenderer>().sortingOrder = 15;
			}
		}
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		
		beltSound.Stop();
		
		pickigSound.Play ();
		
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
	}

	/// <summary>
	/// Performs the same end-of-work steps as the stopAllWork in bouquetCollider, but immediately
	/// and with a sound, and also clears workFlag.
	/// </summary>
	void stopAllWork(){
		
		workDoneSound.Play ();
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
		
		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"),iTween.Hash("x", 1.2f, "y", 1.2f,"time",0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal",true));

		workFlag = false;
		
	}

	/// <summary>
	/// The 0.3 second wait lets the click sound start before the scene switch; SceneNumber is
	/// assigned after the load call.
	/// </summary>
	IEnumerator showNextScene(){
		
		cliclingSound.Play ();
		
		yield return new WaitForSeconds (0.3f);
		
		Application.LoadLevel ("LoadingScene");
		
		LoadingScene.SceneNumber = 10;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
