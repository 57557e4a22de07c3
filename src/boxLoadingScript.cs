/*
 * Drives a packing scene. Start shows the bouquet or mala set chosen in
 * GameManager.Instance.selection and locks most controls. A conveyor cycle then runs for each
 * item: trainOnBtn moves item count+1 along the belt and unlocks the off button, and trainOffBtn
 * stops the belt, makes that item draggable with Drag and advances count. fillingBoxScript counts
 * the items dropped into the box and unlocks side1 and side3 after three. side1Close then unlocks
 * side2 and side4, and side2Close makes the box draggable with the items parented inside it.
 * showNextScene leaves for the loading scene.
 */
using UnityEngine;
using System.Collections;

public class boxLoadingScript : MonoBehaviour {
	/// <summary>
	/// Which of the three items the conveyor handles next, 0 to 2; trainOnBtn reads it and
	/// trainOffBtn advances it, wrapping to 0 after 2.
	/// </summary>
	public int count;
	public AudioSource clickingSound,conveyBelt;
	/// <summary>
	/// Position in GameManager.Instance.flowerSelection while Start assigns flower sprites; it
	/// cycles 0, 1, 2.
	/// </summary>
	public int index;
	/// <summary>
	/// Indexed by a flowerSelection value minus one, so selection values are 1-based and each must
	/// lie between 1 and the array length.
	/// </summary>
	public Sprite[] flowers_arr;
	
	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);

		index = 0;
		// At most one of the three selection branches runs, since each compares the same string;
		// any other value enables no item sprites, but the control setup below still runs.
		if (GameManager.Instance.selection == "bouquet") {
			
			for (int i=1; i<=4; i++) {
				GameObject.Find("bouquet"+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i).GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("tag" + i).GetComponent<SpriteRenderer> ().enabled = true;
				GameObject.Find ("stamp" + i).GetComponent<SpriteRenderer> ().enabled = true;
			}

			// Enables the 16 flower sprites apple11 to apple44, each named apple followed by i and
			// then j.
			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=4;i++)
				{
					GameObject.Find ("apple"+i+""+j).GetComponent<SpriteRenderer>().enabled=true;
				}
			}

			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=4;i++)
				{
					// Only the first three flowerSelection entries are used, repeating: with {2,
					// 5, 1}, apple11 gets flowers_arr[1], apple21 gets flowers_arr[4], apple31
					// gets flowers_arr[0], and apple41 wraps back to flowers_arr[1].
					GameObject.Find ("apple"+i+""+j).GetComponent<SpriteRenderer>().sprite=flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					// Resetting at 3 keeps index within 0 to 2, so flowerSelection needs at least
					// three entries.
					if(index==3)
					{
						index=0;
					}
				}
			}
		}
		if (GameManager.Instance.selection == "mala") {
			for (int i=1; i<=4; i++) {
				GameObject.Find("mala"+i).GetComponent<SpriteRenderer>().enabled = true;
				// The mala layout finds doubled-digit names such as shoper11 and tag22, distinct
				// from the bouquet set's shoper1 and tag2.
				GameObject.Find("shoper"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("tag"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("stamp"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
			}

			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=6;i++)
				{
					// Each mala set has 24 flowers, with names like apple113 that repeat i twice
					// and then add j, for i from 1 to 6.
					GameObject.Find ("apple"+i+""+i+""+j).GetComponent<SpriteRenderer>().enabled=true;
				}
			}

			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=6;i++)
				{
					// Uses the same three-entry cycle as the bouquet branch, here over 24 sprites.
					GameObject.Find ("apple"+i+""+i+""+j).GetComponent<SpriteRenderer>().sprite=flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					if(index==3)
					{
						index=0;
					}
				}
			}

		}
		// circleMala runs the same steps on the same object names as mala, and the later methods
		// treat every non-bouquet selection as mala.
		if(GameManager.Instance.selection == "circleMala")
		{
			for (int i=1; i<=4; i++) {
				GameObject.Find("mala"+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("shoper"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("tag"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("stamp"+i+""+i).GetComponent<SpriteRenderer>().enabled = true;
			}

			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=6;i++)
				{
					GameObject.Find ("apple"+i+""+i+""+j).GetComponent<SpriteRenderer>().enabled=true;
				}
			}

			for(int j=1;j<=4;j++)
			{
				for(int i=1;i<=6;i++)
				{
					GameObject.Find ("apple"+i+""+i+""+j).GetComponent<SpriteRenderer>().sprite=flowers_arr[GameManager.Instance.flowerSelection[index]-1];
					index++;
					if(index==3)
					{
						index=0;
					}
				}
			}
		}
		// Locks nextBtn, offBtn and the four side buttons. onBtn is left usable, so the conveyor
		// is the first step.
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		count=0;
		// Shared drop counter read by fillingBoxScript; zeroing it here means the sides unlock
		// after three drops in this scene.
		GameManager.Instance.myCount = 0;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("bolts1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("wheels").GetComponent<Animator> ().enabled = false;
		for (int i=1; i<=4; i++) {
			GameObject.Find("side"+i).GetComponent<tk2dButton> ().enabled = false;
		}
	}

	/// <summary>
	/// Runs one belt cycle for the item selected by count. A sorting order of -1 puts a sprite
	/// behind the scene and 100 brings it forward, which is how the on and off buttons and the hint
	/// hands are swapped.
	/// </summary>
	IEnumerator trainOnBtn()
	{
		conveyBelt.Play ();
		clickingSound.Play ();
		// Disabling onBtn before the yield stops another press from starting a second cycle while
		// this one waits.
		GameObject.Find ("onBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("onBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("offBtn").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("bolts1").GetComponent<Animator> ().enabled = true;
		// These are separate ifs, but count does not change inside them, so exactly one block
		// runs; each moves its item to local x -4.69 at speed 2.
		if (count == 0) {
						if (GameManager.Instance.selection == "bouquet") {
								iTween.MoveTo (GameObject.Find ("bouquet1"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
						} else {
								iTween.MoveTo (GameObject.Find ("mala1"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
								// For mala sets the tag and stamp are reparented so they travel
								// with the item; bouquet tags stay where they are.
								GameObject.Find ("tag11").transform.parent = GameObject.Find ("mala1").transform;
								GameObject.Find ("stamp11").transform.parent = GameObject.Find ("mala1").transform;
						}
						// The off button unlocks one second after the move starts.
						yield return new WaitForSeconds (1f);
						GameObject.Find ("yesParticles").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = true;
						GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
				}
		if (count == 1) {
			if(GameManager.Instance.selection == "bouquet"){
			iTween.MoveTo (GameObject.Find ("bouquet2"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}else{
				iTween.MoveTo (GameObject.Find ("mala2"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("tag22").transform.parent = GameObject.Find ("mala2").transform;
				GameObject.Find ("stamp22").transform.parent = GameObject.Find ("mala2").transform;
			}
			yield return new WaitForSeconds (1f);
			GameObject.Find ("yesParticles").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		}
		if (count == 2) {
			if(GameManager.Instance.selection == "bouquet"){
			iTween.MoveTo (GameObject.Find ("bouquet3"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}else{
				iTween.MoveTo (GameObject.Find ("mala3"), iTween.Hash ("x", -4.69f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("tag33").transform.parent = GameObject.Find ("mala3").transform;
				GameObject.Find ("stamp33").transform.parent = GameObject.Find ("mala3").transform;
			}
			yield return new WaitForSeconds (1f);
			GameObject.Find ("yesParticles").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		}
	}

	/// <summary>
	/// Ends a belt cycle: the item that just moved gets a Drag component, and count advances 0 to 1
	/// to 2 and back to 0. Any non-bouquet selection uses the mala objects.
	/// </summary>
	void trainOffBtn()
	{
		conveyBelt.Stop ();
		clickingSound.Play ();
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("onBtn").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("offBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("offBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("bolts1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		// Shows the hint over the box; fillingBoxScript hides it when something enters the box.
		GameObject.Find ("fillingHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		if (GameManager.Instance.selection == "bouquet") {
			if (count == 0) {
				GameObject.Find ("bouquet1").AddComponent<Drag> ();
				count++;
			} else if (count == 1) {
				GameObject.Find ("bouquet2").AddComponent<Drag> ();
				count++;
			} else if (count == 2) {
				GameObject.Find ("bouquet3").AddComponent<Drag> ();
				count = 0;
			}
		} else {
			if (count == 0) {
				GameObject.Find ("mala1").AddComponent<Drag> ();
				count++;
			} else if (count == 1) {
				GameObject.Find ("mala2").AddComponent<Drag> ();
				count++;
			} else if (count == 2) {
				GameObject.Find ("mala3").AddComponent<Drag> ();
				count = 0;
			}
		}
	}
	/// <summary>
	/// First lid step, unlocked by fillingBoxScript after three drops: it hides side1 and side3,
	/// shows side11 and side22 at order 62, and unlocks side2 and side4.
	/// </summary>
	void side1Close()
	{
		clickingSound.Play ();
		GameObject.Find ("side1Hand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side2Hand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("side1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("side3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("side1").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side3").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side11").GetComponent<SpriteRenderer> ().sortingOrder = 62;
		GameObject.Find ("side22").GetComponent<SpriteRenderer> ().sortingOrder = 62;
		GameObject.Find ("side2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("side4").GetComponent<tk2dButton> ().enabled = true;
		
	}
	/// <summary>
	/// Second lid step: it hides the remaining side sprites, makes fillingBox and closedBox
	/// draggable, and parents the packed items to fillingBox so they move with it.
	/// </summary>
	void side2Close()
	{
		clickingSound.Play ();
		GameObject.Find ("side11").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side22").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("truckHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("side2Hand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("side4").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("side2").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side4").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("fillingBox").AddComponent<Drag> ();
		GameObject.Find ("closedBox").AddComponent<Drag> ();
		if (GameManager.Instance.selection == "bouquet") {
			// Only items 1 to 3 are reparented; these are the three carried by the conveyor.
			for (int i=1; i<=3; i++) {
				GameObject.Find ("bouquet" + i).transform.parent = GameObject.Find ("fillingBox").transform;
			}
		} else {
			for (int i=1; i<=3; i++) {
				GameObject.Find ("mala" + i).transform.parent = GameObject.Find ("fillingBox").transform;
			}
		}
		for (int i=1; i<=4; i++) {
			// Switching off the side colliders stops the sides from registering collisions once
			// the box is closed.
			GameObject.Find ("side" + i).GetComponent<BoxCollider> ().enabled=false;
		}

	}
	/// <summary>
	/// Plays the click, waits 0.3 seconds, then loads LoadingScene. SceneNumber is static, so its
	/// value survives the scene change.
	/// </summary>
	IEnumerator showNextScene()
	{
		clickingSound.Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 5;
	}
	// Update is called once per frame
	void Update () {
	
	}
	}
