/*
 * Runs the garland assembly stage. When one of the six items named apple1 to apple6 touches the
 * object named mala, it is fixed in place and moved to its slot, and placing apple6 counts one
 * finished set in GameManager.Instance.bouquetCount. machineOnBtn then moves the pin machine
 * through four stops, showing a pin at each, and starts afterPinMachine. That coroutine puts the
 * items back on the conveyor for a second garland, or, once bouquetCount reaches 2, hands off to
 * stopAllWork, which opens the way to the next stage. Every object is looked up by name, so
 * renaming scene objects breaks these steps.
 */
using UnityEngine;
using System.Collections;

public class malaCollider : MonoBehaviour {
	public AudioSource machineSound;
	public AudioSource draggingSound;
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the apple6 branch can wait
    /// without stalling physics.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
		// Only the object named "mala" reacts; any other object carrying this script ignores its
		// triggers.
		if(transform.name == "mala"){
		if (col.gameObject.name == "apple1" ||
			col.gameObject.name == "apple2" ||
			col.gameObject.name == "apple3" ||
			col.gameObject.name == "apple4" ||
			col.gameObject.name == "apple5" ||
			col.gameObject.name == "apple6" 
		) 
		{
			draggingSound.Play();
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
			// Making the item a child of mala lets the following islocal tweens place it in mala's
			// local space.
			col.gameObject.transform.parent = GameObject.Find("mala").transform;
			// Removing Drag and the BoxCollider stops the player from pulling the item away and
			// keeps it from firing this trigger again.
			Destroy(col.gameObject.GetComponent<Drag>());
			Destroy(col.gameObject.GetComponent<BoxCollider>());
			// Items 1 to 5 each tween over 2 seconds to a fixed local slot. Each also re-enables
			// trainOnBtn and raises detectingHand, so the player can send the conveyor for the
			// next item.
			if (col.gameObject.name == "apple1")
			{
				iTween.MoveTo(GameObject.Find("apple1"), iTween.Hash("x",-1.37f,"y",0.55,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
                GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
			}
			if (col.gameObject.name == "apple2")
			{
				iTween.MoveTo(GameObject.Find("apple2"), iTween.Hash("x",-1.15f,"y",-0.52,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
                GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent = GameObject.Find("mala").transform;
			}
			if (col.gameObject.name == "apple3")
			{
				iTween.MoveTo(GameObject.Find("apple3"), iTween.Hash("x",-0.58f,"y",-1.53,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
                GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent = GameObject.Find("mala").transform;
			}
			if (col.gameObject.name == "apple4")
			{
				iTween.MoveTo(GameObject.Find("apple4"), iTween.Hash("x",0.64f,"y",-1.7f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent = GameObject.Find("mala").transform;
			}
			if (col.gameObject.name == "apple5")
			{
				iTween.MoveTo(GameObject.Find("apple5"), iTween.Hash("x",1.29f,"y",-0.45f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
				col.gameObject.transform.parent = GameObject.Find("mala").transform;
			}
			if (col.gameObject.name == "apple6")
			{
				// apple6 closes a set, so the count rises once per six items. afterPinMachine
				// treats a value of 2 as the end of the stage.
				GameManager.Instance.bouquetCount++;
				iTween.MoveTo(GameObject.Find("apple6"), iTween.Hash("x",1.39f,"y",0.57f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
				// Matches the 2 second slot tween, so the pin machine only comes in once the last
				// item has settled.
				yield return new WaitForSeconds(2);
				iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("y",3.92,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			}
		}
	}
	}

    /// <summary>
    /// Disables its own button first so the sequence cannot restart mid-run. It then makes four
    /// legs, each a 1 second move followed by a 2 second wait, with particles and one pin made
    /// visible at each stop.
    /// </summary>
    IEnumerator machineOnBtn()
    {
		machineSound.Play();
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		
        GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x",0.82f,"y",2.97f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2);
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pin1").GetComponent<SpriteRenderer>().enabled = true; 
        iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 1.78f, "y", 0.98f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2);
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pin2").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 2.86f,"y",0.86f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2);
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pin3").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 3.62f,"y",3.17f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(2);
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pin4").GetComponent<SpriteRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("pinMachine"), iTween.Hash("x", 4.29f,"y",5.67, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		// The sound stops as the final exit move begins, not when it ends.
		machineSound.Stop();
        StartCoroutine(afterPinMachine());
    }
    IEnumerator afterPinMachine() {
        // After the first set bouquetCount is 1, so the items are reset for another round. After
        // the second set it is 2, this block is skipped and stopAllWork runs instead.
        if (GameManager.Instance.bouquetCount != 2)
        {
            yield return new WaitForSeconds(1);
            // Raises the hanger to y 10.12 before the items are taken off mala.
            iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 10.12, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1);
            for (int i = 1; i <= 6; i++)
            {
                // Reparenting to trainLine makes the six items ride with the conveyor. The speed
                // 1000 tweens below snap them almost at once back into a row about 3.6 to 4.1
                // units apart.
                GameObject.Find("apple" + i).transform.parent = GameObject.Find("trainLine").transform;
            }
            yield return new WaitForSeconds(0.3f);
			GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
            iTween.MoveTo(GameObject.Find("apple1"), iTween.Hash("x", -8.26f,"y",0.4f,"speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("apple2"), iTween.Hash("x", -11.88f, "y", 0.48f, "speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("apple3"), iTween.Hash("x", -15.71f, "y", 0.53f, "speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("apple4"), iTween.Hash("x", -19.27f, "y", 0.44f, "speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("apple5"), iTween.Hash("x", -23.36f, "y", 0.44f, "speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("apple6"), iTween.Hash("x", -27.25f, "y", 0.44f, "speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
            // Resets trainLine to x 2.12, its start position before
            // malaDecorationScript.playButton steps it forward.
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x",2.12f,"speed", 1000, "easetype", iTween.EaseType.linear, "islocal", true));
		}
        yield return new WaitForSeconds(1);
        if (GameManager.Instance.bouquetCount != 2)
        {
            // Hides the four pins, sends mala behind with sortingOrder -1 and shows mala1 in
            // front, so the second garland starts on a fresh frame. The hanger comes back down to
            // y 4.12.
            for (int i = 1; i <= 4; i++)
            {
                GameObject.Find("pin" + i).GetComponent<SpriteRenderer>().enabled = false;
            }
            GameObject.Find("mala").GetComponent<SpriteRenderer>().sortingOrder = -1;
            iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 4.12f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("mala1").GetComponent<SpriteRenderer>().sortingOrder = 12;
            GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
        }
        if (GameManager.Instance.bouquetCount == 2) {
            StartCoroutine(stopAllWork());
        }
    }
    /// <summary>
    /// After a 1 second pause this ends the stage. It hides the hand hint, disables the conveyor
    /// button, plays the success particles, and enables fruitWashingArrow above everything else
    /// (sortingOrder 50) with a looping pulse.
    /// </summary>
    IEnumerator stopAllWork()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
        iTween.ScaleTo(GameObject.Find("fruitWashingArrow"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

    }
    // Update is called once per frame
    void Update () {
	
	}
}
