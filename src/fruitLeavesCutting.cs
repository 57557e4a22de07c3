/*
 * Runs a two-round leaf-cutting scene in which a moving line brings three fruits under three
 * clippers. Each clipper grips its fruit, wobbles it and lifts its leaves away, and after the
 * second round a finish arrow appears. The steps are gated by turning tk2dButton components on and
 * off: playButton starts the belt, offButton stops it and enables the clipper buttons,
 * clipperButton runs one clipper coroutine, and showNextApples re-enables the start button for
 * round two. Round state lives on GameManager.Instance, where detectingFlag alternates the line's
 * motion, clipperCount counts taps per round and clipperFlag picks the first or second leaf set.
 */
using UnityEngine;
using System.Collections;

public class fruitLeavesCutting : MonoBehaviour {
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource leafPickerSound;
	public AudioSource pluckingSound;
	/// <summary>
	/// Counts second-round plucks. Each clipper coroutine adds one only in its clipperFlag branch,
	/// and Update resets it to 0 once it reaches 3.
	/// </summary>
	public int temp;
	/// <summary>
	/// Indexed by the 1-based values in GameManager.Instance.flowerSelection, so a selection of 1
	/// maps to element 0. Each selection must lie between 1 and the array length.
	/// </summary>
	public Sprite[] flowers_arr;
	// Use this for initialization
	void Start () {
		GameObject.Find ("apple1").GetComponent<SpriteRenderer> ().sprite = flowers_arr [GameManager.Instance.flowerSelection [0] - 1];
		GameObject.Find ("apple2").GetComponent<SpriteRenderer> ().sprite = flowers_arr [GameManager.Instance.flowerSelection [1] - 1];
		GameObject.Find ("apple3").GetComponent<SpriteRenderer> ().sprite = flowers_arr [GameManager.Instance.flowerSelection [2] - 1];
		// Resets the shared round state so the scene begins in round one, with the line not yet
		// run and the first leaf set selected.
		temp = 0;
		GameManager.Instance.clipperCount = 0;
		GameManager.Instance.clipperFlag = false;
		GameManager.Instance.detectingFlag = false;
		// Forces a 3:2 camera aspect whatever the screen shape.
		Camera.main.aspect=1.50f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);
		// The arrow, the stop button, the three clipper buttons and the bolts animation all start
		// disabled. trainOnBtn is left as it is, so starting the belt is the first step.
		GameObject.Find ("fruitClippingArrow").GetComponent<tk2dButton> ().enabled = false;
		// Starts a looping hint motion of the hand near the start button. playButton and offButton
		// move the hand and hide it; showNextApples and the end of playButton show it again.
		iTween.MoveTo(GameObject.Find ("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("clipperOnBtn1").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("clipperOnBtn2").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("clipperOnBtn3").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("bolts").GetComponent<Animator>().enabled = false;
	}
	/// <summary>
	/// Coroutine that starts the belt. It animates the bolts, hides the start button and the hint,
	/// and shows the stop button. It then moves the line according to detectingFlag, and 1.5 s
	/// later enables the stop button and restarts the hint loop.
	/// </summary>
	IEnumerator  playButton()
	{
		GameObject.Find ("bolts").GetComponent<Animator>().enabled = true;
		beltSound.Play ();
		pickigSound.Play ();
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled =false;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo(GameObject.Find ("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = 6;
		// First call, in round one: the line slides to local x 7 and detectingFlag is set, so the
		// next call takes the else branch.
		if(!GameManager.Instance.detectingFlag)
		{
			iTween.MoveTo(GameObject.Find ("trainLine"),iTween.Hash("x",7.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = true;
		}
		else
		{
			// Round two: the line is driven off to x 18, with a 2 s wait covering that 1.5 s move.
			// It is then sent back to -2.22 at speed 1000, which is near instant.
			iTween.MoveTo(GameObject.Find ("trainLine"),iTween.Hash("x",18f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(2.0f);
			iTween.MoveTo(GameObject.Find ("trainLine"),iTween.Hash("x",-2.22f,"speed",1000f,"easetype",iTween.EaseType.linear,"islocal",true));
			// For i = 1..3, the second leaf set (for example apple11Leaves11) is raised to sorting
			// order 7. The first set (apple1Leaves1), which round one attached to its clipper, is
			// reparented under leavesCutting.
			for(int i=1; i<=3; i++)
			{
				GameObject.Find ("apple"+i+""+i+"Leaves"+i+""+i).GetComponent<SpriteRenderer>().sortingOrder = 7;
				GameObject.Find ("apple"+i+"Leaves"+i).transform.parent = GameObject.Find ("leavesCutting").transform;
			}
			yield return new WaitForSeconds(0.1f);
			// The line slides back to x 7 over 1.5 s, and detectingFlag is cleared so that a
			// further call would act like the first.
			iTween.MoveTo(GameObject.Find ("trainLine"),iTween.Hash("x",7.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = false;
		}
		// The 1.5 s wait matches the line's slide before the player may stop the belt.
		yield return new WaitForSeconds(1.5f);
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled =true;
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find ("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// Handles a tap on clipper 1, 2 or 3 by starting that clipper's coroutine and counting the
	/// tap. Any other number only plays the two sounds.
	/// </summary>
	private void clipperButton(int buttonNumber)
	{
		leafPickerSound.Play ();
		pickigSound.Play ();
		if (buttonNumber == 1)
		{
			StartCoroutine (clipper1 ());
			// clipperCount counts the clipper taps in one round. Each clipper disables its own
			// button when its coroutine starts, so one round needs all three clippers. The third
			// tap resets the count and, in the first round, schedules the second.
			GameManager.Instance.clipperCount = GameManager.Instance.clipperCount + 1;
			if(GameManager.Instance.clipperCount==3)
			{
				// showNextApples waits 7 s. That outlasts the 5 s each clipper coroutine spends (1
				// + 1 + 2 + 1 s of waits) before it reads clipperFlag, so the third clipper of
				// round one still takes the first leaf set.
				StartCoroutine(showNextApples());
				GameManager.Instance.clipperCount = 0;
			}
		}
		else if (buttonNumber == 2)
		{
			StartCoroutine (clipper2 ());
			GameManager.Instance.clipperCount = GameManager.Instance.clipperCount + 1;
			if(GameManager.Instance.clipperCount==3)
			{
				StartCoroutine(showNextApples());
				GameManager.Instance.clipperCount = 0;
			}
		}
		else if (buttonNumber == 3)
		{
			StartCoroutine (clipper3 ());
			GameManager.Instance.clipperCount = GameManager.Instance.clipperCount + 1;
			if(GameManager.Instance.clipperCount==3)
			{
				StartCoroutine(showNextApples());
				GameManager.Instance.clipperCount = 0;
			}
		}

	}

	/// <summary>
	/// Animates one clip in sequence. The clipper lowers to y 2.85, its jaws close to ±25°, the
	/// apple wobbles for 2 s and is levelled, the jaws open, and the leaves are lifted with the
	/// clipper. clipper2 and clipper3 repeat this on their own objects; their only difference is
	/// the jaw-closing time, 1.0 s there against 0.8 s here.
	/// </summary>
	IEnumerator clipper1()
	{
		// The coroutine disables its own button first, so each clipper runs once per round until
		// offButton re-enables all three.
		GameObject.Find ("clipperOnBtn1").GetComponent<tk2dButton> ().enabled =false;
		Debug.Log (GameManager.Instance.clipperFlag);
		GameObject.Find ("clipperParticles1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("clipperHand1").GetComponent<SpriteRenderer>().sortingOrder = -1;
		iTween.MoveTo(GameObject.Find("clipper1"),iTween.Hash("y",2.85f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip1"),iTween.Hash("z",25.0f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip1"),iTween.Hash("z",-25.0f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		// Starts a looping back-and-forth rotation of the apple. Two seconds later iTween.Stop
		// halts it, and the apple is rotated back to 0 over 0.8 s.
		iTween.RotateTo(GameObject.Find("apple1"),iTween.Hash("z",-355.0f,"speed",30f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		yield return new WaitForSeconds(2.0f);
		iTween.Stop (GameObject.Find("apple1"));
		iTween.RotateTo(GameObject.Find("apple1"),iTween.Hash("z",0f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));

		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip1"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip1"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));

		// clipperFlag is read only here, after about 5 s of waits. It is false in round one and
		// true after showNextApples sets it, and that choice decides which leaf set is taken.
		if(!GameManager.Instance.clipperFlag)
		{
			pluckingSound.Play ();
			// Parenting the leaves to the clipper makes them rise with it to y 4.5. After 0.3 s
			// they move to local y -7.18, a position now measured from the clipper.
			GameObject.Find ("apple1Leaves1").transform.parent=GameObject.Find ("clipper1").transform;
			iTween.MoveTo(GameObject.Find("clipper1"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple1Leaves1"),iTween.Hash("y",-7.18f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
		else
		{
			pluckingSound.Play ();
			GameObject.Find ("apple11Leaves11").transform.parent=GameObject.Find ("clipper1").transform;
			iTween.MoveTo(GameObject.Find("clipper1"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple11Leaves11"),iTween.Hash("y",-7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			// Only second-round plucks count toward the finish check in Update.
			temp++;
		}
	}

	/// <summary>
	/// Same sequence as clipper1, applied to the second fruit with the leaf sets apple2Leaves2 and
	/// apple22Leaves22.
	/// </summary>
	IEnumerator clipper2()
	{
		GameObject.Find ("clipperOnBtn2").GetComponent<tk2dButton> ().enabled =false;
		Debug.Log (GameManager.Instance.clipperFlag);
		GameObject.Find ("clipperParticles2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("clipperHand2").GetComponent<SpriteRenderer>().sortingOrder = -1;
		iTween.MoveTo(GameObject.Find("clipper2"),iTween.Hash("y",2.85f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip2"),iTween.Hash("z",25.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip2"),iTween.Hash("z",-25.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("apple2"),iTween.Hash("z",-355.0f,"speed",30f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		yield return new WaitForSeconds(2.0f);
		iTween.Stop (GameObject.Find("apple2"));
		iTween.RotateTo(GameObject.Find("apple2"),iTween.Hash("z",0f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip2"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip2"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		if(!GameManager.Instance.clipperFlag)
		{
			pluckingSound.Play ();
			GameObject.Find ("apple2Leaves2").transform.parent=GameObject.Find ("clipper2").transform;
			iTween.MoveTo(GameObject.Find("clipper2"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple2Leaves2"),iTween.Hash("y",-7.18f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
		else
		{
			pluckingSound.Play ();
			GameObject.Find ("apple22Leaves22").transform.parent=GameObject.Find ("clipper2").transform;
			iTween.MoveTo(GameObject.Find("clipper2"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple22Leaves22"),iTween.Hash("y",-7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			// The third of these increments, from any of the three clippers, brings temp to 3.
			temp++;
		}
		
	}

	
	/// <summary>
	/// Same sequence as clipper1, applied to the third fruit with the leaf sets apple3Leaves3 and
	/// apple33Leaves33.
	/// </summary>
	IEnumerator clipper3()
	{
		GameObject.Find ("clipperOnBtn3").GetComponent<tk2dButton> ().enabled =false;
		Debug.Log (GameManager.Instance.clipperFlag);
		GameObject.Find ("clipperParticles3").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("clipperHand3").GetComponent<SpriteRenderer>().sortingOrder = -1;
		iTween.MoveTo(GameObject.Find("clipper3"),iTween.Hash("y",2.85f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip3"),iTween.Hash("z",25.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip3"),iTween.Hash("z",-25.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("apple3"),iTween.Hash("z",-355.0f,"speed",30f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		yield return new WaitForSeconds(2.0f);
		iTween.Stop (GameObject.Find("apple3"));
		iTween.RotateTo(GameObject.Find("apple3"),iTween.Hash("z",0f,"time",0.8f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		yield return new WaitForSeconds(1.0f);
		iTween.RotateTo(GameObject.Find("leftClip3"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.RotateTo(GameObject.Find("rightClip3"),iTween.Hash("z",0.0f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		
		if(!GameManager.Instance.clipperFlag)
		{
			pluckingSound.Play ();
			GameObject.Find ("apple3Leaves3").transform.parent=GameObject.Find ("clipper3").transform;
			iTween.MoveTo(GameObject.Find("clipper3"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple3Leaves3"),iTween.Hash("y",-7.18f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
		else
		{
			pluckingSound.Play ();
			GameObject.Find ("apple33Leaves33").transform.parent=GameObject.Find ("clipper3").transform;
			iTween.MoveTo(GameObject.Find("clipper3"),iTween.Hash("y",4.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			leafPickerSound.Stop ();
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(GameObject.Find("apple33Leaves33"),iTween.Hash("y",-7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			temp++;
		}
		
	}

	/// <summary>
	/// Started by clipperButton on the third tap of a round.
	/// </summary>
	IEnumerator showNextApples()
	{
		// After the second round's third tap there is no next round to prepare.
		if (GameManager.Instance.clipperFlag) yield break;
		// Waits 7 s for the round's clipper coroutines to read clipperFlag. It then enables the
		// start button and points the hint hand at it.
		yield return new WaitForSeconds(7.0f);
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled =true;
		iTween.MoveTo(GameObject.Find ("detectingHand"),iTween.Hash("x",3.97f,"y",-1.29f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
		// clipperFlag is set last. This switches later clipper runs to the second leaf set and
		// makes the next call return at once.
		GameManager.Instance.clipperFlag = true;
	}


	/// <summary>
	/// Stops the belt and opens the clipping step. It halts the bolts animation and belt sound,
	/// shows the three clipper hints and enables their buttons. It also disables and hides the stop
	/// button and shows the start button again.
	/// </summary>
	void offButton()
	{

		GameObject.Find ("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop ();
		pickigSound.Play ();
		for(int i=1; i<=3;i++)
		{
			GameObject.Find ("clipperHand" + i).GetComponent<SpriteRenderer> ().sortingOrder = 12;
		}
		GameObject.Find ("clipperOnBtn1").GetComponent<tk2dButton> ().enabled =true;
		GameObject.Find ("clipperOnBtn2").GetComponent<tk2dButton> ().enabled =true;
		GameObject.Find ("clipperOnBtn3").GetComponent<tk2dButton> ().enabled =true;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled =false;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo(GameObject.Find ("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		// The start button becomes visible again, but its tk2dButton, disabled in playButton,
		// stays off until showNextApples enables it.
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = 6;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
	}

	/// <summary>
	/// Plays the click and waits 0.3 s, then loads LoadingScene and sets LoadingScene.SceneNumber
	/// to 15.
	/// </summary>
	IEnumerator showNextScene()
	{
		cliclingSound.Play ();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 15;
	}
	// Update is called once per frame
	void Update () {

		// Polls temp each frame. On the frame it reaches 3, with all second-round plucks done, it
		// plays the finish effects, enables the arrow and starts its pulse, and resets temp to 0
		// so this block runs once.
		if (temp == 3)
		{
			workDoneSound.Play ();
			GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("fruitClippingArrow").GetComponent<tk2dButton> ().enabled =true;
			GameObject.Find ("fruitClippingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
			
			iTween.ScaleTo(GameObject.Find("fruitClippingArrow"),
			               iTween.Hash("x",1.2f,
			            "y",1.2f,
			            "time",0.8f,
			            "easetype",iTween.EaseType.linear,
			            "looptype",iTween.LoopType.pingPong,
			            "islocal",true)
			               			   );
			temp=0;
			GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
			// The start button's tk2dButton component is destroyed rather than disabled, so
			// setting enabled can no longer restore it.
			Destroy (GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> () );
		}
	}
}
