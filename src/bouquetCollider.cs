/*
 * Handles flowers named apple1 to apple4 entering this trigger: each is attached to the "bouquet"
 * object, loses its Drag and BoxCollider, and is tweened to a fixed local slot. When apple4 lands,
 * GameManager.Instance.bouquetCount is incremented and pinMachine slides in. machineOnBtn then
 * moves pinMachine through four stops, revealing pin1 to pin4, and starts afterPinMachine. That
 * coroutine reads the shared bouquetCount: on any value other than 2 it sends the flowers back
 * along trainLine and resets the scene for another round, and at 2 it starts stopAllWork.
 */
using UnityEngine;
using System.Collections;

public class bouquetCollider : MonoBehaviour {

	public AudioSource machineSound;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this trigger callback as a coroutine, which is what
	/// allows the wait in the apple4 branch. Any collider whose name is not one of the four exact
	/// names is ignored. Removing Drag and BoxCollider stops the flower from being dragged again or
	/// firing this trigger a second time. The reparenting happens before the tween, so the
	/// "islocal" coordinates below are relative to bouquet.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if(col.gameObject.name == "apple1" || col.gameObject.name == "apple2" || col.gameObject.name == "apple3" || col.gameObject.name == "apple4")
		{
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			col.gameObject.transform.parent = GameObject.Find("bouquet").transform;
			Destroy(col.gameObject.GetComponent<Drag>());
			Destroy(col.gameObject.GetComponent<BoxCollider>());

			if(col.gameObject.name == "apple1")
			{
				iTween.MoveTo(GameObject.Find("apple1"), iTween.Hash("x", 0.16f, "y", 1.49, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

				// Re-enables the train button and raises detectingHand to sorting order 12, so the
				// next flower can be brought along the belt.
				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}

			if(col.gameObject.name == "apple2")
			{
				iTween.MoveTo(GameObject.Find("apple2"), iTween.Hash("x", 0.24f, "y", -0.04, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent =  GameObject.Find("bouquet").transform;
			}

			if(col.gameObject.name == "apple3")
			{
				iTween.MoveTo(GameObject.Find("apple3"), iTween.Hash("x", 1.32f, "y", 1.06, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent =  GameObject.Find("bouquet").transform;
			}

			if(col.gameObject.name == "apple4")
			{
				// Incremented only when the fourth flower lands, so each completed bouquet adds
				// exactly one.
				GameManager.Instance.bouquetCount++;

				iTween.MoveTo(GameObject.Find("apple4"), iTween.Hash("x", -1f, "y", 0.77, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
				// The 2 second wait matches the 2 second tween, so pinMachine only starts moving
				// after apple4 has settled.
				yield return new WaitForSeconds(2f);

				iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("y", 2.896832, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

			}
		}
	}

	/// <summary>
	/// Disables machineOnBtn first, so the sequence cannot be started twice; afterPinMachine
	/// re-enables it only on the reset path. Each stop follows the same pattern: a 1 second move, a
	/// 2 second wait, then a particle burst and one pin sprite shown.
	/// </summary>
	IEnumerator machineOnBtn(){

		machineSound.Play();

		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;


		iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 0.22f, "y", 2.59, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds(2f);

		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

		GameObject.Find("pin1").GetComponent<SpriteRenderer>().enabled = true;

		iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 1.72f, "y", 3.25, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds(2f);

		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

		GameObject.Find("pin2").GetComponent<SpriteRenderer>().enabled = true;

		iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 3.08f, "y", 2.69, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds(2f);

		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

		GameObject.Find("pin3").GetComponent<SpriteRenderer>().enabled = true;

		iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 1.75f, "y", 1.82, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds(2f);

		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

		GameObject.Find("pin4").GetComponent<SpriteRenderer>().enabled = true;

		// This last move is not awaited: the sound stops and afterPinMachine starts while
		// pinMachine is still travelling.
		iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 4.302277f, "y", 4.67, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		machineSound.Stop();
		
		StartCoroutine(afterPinMachine());

	}

	IEnumerator afterPinMachine(){

		// The reset path runs whenever the count is not exactly 2. For example, after the first
		// bouquet the count is 1, so the scene resets; after the second it is 2, so this block and
		// the one below are skipped and stopAllWork runs.
		if(GameManager.Instance.bouquetCount != 2)
		{
			yield return new WaitForSeconds(1f);
			
			iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 8.12, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			yield return new WaitForSeconds(1f);
			
			// Reparenting the flowers to trainLine makes them ride with the belt again. The moves
			// below use speed 1000, so the flowers and trainLine jump almost at once to their
			// starting local positions.
			for(int i=1;i<=4;i++)
			{
				GameObject.Find("apple"+i).transform.parent = GameObject.Find("trainLine").transform;
			}
			
			yield return new WaitForSeconds(0.3f);
			
			GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
			
			iTween.MoveTo(GameObject.Find("apple1"), iTween.Hash("x", -8.26f, "y", 0.4f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			iTween.MoveTo(GameObject.Find("apple2"), iTween.Hash("x", -11.88f, "y", 0.48f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			iTween.MoveTo(GameObject.Find("apple3"), iTween.Hash("x", -15.71f, "y", 0.53f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			iTween.MoveTo(GameObject.Find("apple4"), iTween.Hash("x", -19.27f, "y", 0.44f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 2.12f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));

		}

		// This 1 second wait runs on both paths, before either the cleanup or stopAllWork.
		yield return new WaitForSeconds(1f);

		if(GameManager.Instance.bouquetCount != 2)
		{
			for(int i=1;i<=4;i++)
			{
				GameObject.Find("pin"+i).GetComponent<SpriteRenderer>().enabled = false;
			}

			// Hides the pins and pushes bouquet behind (order -1), brings bouquet1 forward (order
			// 12), and lowers hanger back to y 1.65, ready for the next bouquet.
			GameObject.Find("bouquet").GetComponent<SpriteRenderer>().sortingOrder = -1;

			iTween.MoveTo (GameObject.Find ("hanger"), iTween.Hash ("y", 1.65, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			GameObject.Find("bouquet1").GetComponent<SpriteRenderer>().sortingOrder = 12;
			GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
			
			GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		}

		if(GameManager.Instance.bouquetCount == 2)
		{
			StartCoroutine(stopAllWork()); 
		}

	}

	/// <summary>
	/// Waits 1 second, then disables the train button and makes fruitWashingArrow clickable. The
	/// pingPong loop type keeps the arrow's scale pulsing toward 1.2 indefinitely.
	/// </summary>
	IEnumerator stopAllWork(){
		
		yield return new WaitForSeconds(1f);
		
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		
		GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
		
		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"),iTween.Hash("x", 1.2f, "y", 1.2f,"time",0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal",true));
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
