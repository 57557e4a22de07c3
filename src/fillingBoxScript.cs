/*
 * Handles drops for the packing scene and branches on its own object's name. On fillingBox, each
 * conveyor item that enters is locked, tweened into its slot and counted in
 * GameManager.Instance.myCount, which reopens the conveyor. On trali, closedBox starts the loading
 * and drive-off sequence. A count of three unlocks the box sides.
 */
using UnityEngine;
using System.Collections;

public class fillingBoxScript : MonoBehaviour {
	public AudioSource workDoneSOund,draggingSound;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Written as a coroutine, which Unity runs for trigger messages, so the waits below delay
	/// later steps without blocking the frame.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if (transform.name=="fillingBox") {
			draggingSound.Play ();
			// Any object entering the box hides the hint hand and plays the sound, even one that
			// is not an item.
			GameObject.Find("fillingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
			if(col.gameObject.name=="bouquet1" || col.gameObject.name=="mala1")
			{
				GameManager.Instance.myCount++;
				// Removing Drag and the collider keeps the item in place and stops it from
				// triggering again, so each item adds to myCount once.
				Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
				// Each item has its own local slot: item 1 at (-1.19, -1.71), item 2 at (-1.54,
				// -1.89), item 3 at (-1.9, -2.05).
				iTween.MoveTo (col.gameObject, iTween.Hash ("x", -1.19f, "y",-1.71f, "speed", 1f,
				               "easetype", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(col.gameObject,iTween.Hash("x",0.3f,"y",0.335f,"speed",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
				yield return new WaitForSeconds(1f);
				GameObject.Find("onBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
			}
			if(col.gameObject.name=="bouquet2" || col.gameObject.name=="mala2")
			{
				GameManager.Instance.myCount++;
				Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
				iTween.MoveTo (col.gameObject, iTween.Hash ("x", -1.54f, "y",-1.89f, "speed", 1f,"easetype", iTween.EaseType.linear, "islocal", true));
				iTween.ScaleTo(col.gameObject,iTween.Hash("x",0.3f,"y",0.35f,"speed",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
				yield return new WaitForSeconds(2f);
				GameObject.Find("onBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("trainHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
			}
			// The third item does not re-enable onBtn, so the conveyor stays off once the set is
			// full.
			if(col.gameObject.name=="bouquet3" || col.gameObject.name=="mala3")
			{
				GameManager.Instance.myCount++;
				Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
				iTween.MoveTo(col.gameObject,iTween.Hash("x",-1.9f,"y",-2.05f,"speed",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				iTween.ScaleTo(col.gameObject,iTween.Hash("x",0.3f,"y",0.35f,"speed",0.2f,"easetype",iTween.EaseType.linear,"islocal",true));
			}
		}
		if(transform.name=="trali"){

		draggingSound.Play ();
				// Only closedBox starts the truck sequence; the fillingBox, trali and closedBox
				// colliders are switched off first, so the sequence cannot start twice.
				if(col.gameObject.name=="closedBox")
				{
					GameObject.Find("truckHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
					GameObject.Find("fillingBox").GetComponent<BoxCollider>().enabled=false;
					Destroy(col.gameObject.GetComponent<Drag>());
					col.gameObject.GetComponent<BoxCollider>().enabled=false;
					GetComponent<BoxCollider>().enabled=false;
					Destroy(GameObject.Find("fillingBox").GetComponent<Drag>());
					GameObject.Find ("truckParticles").GetComponent<ParticleSystem> ().Play ();
					iTween.MoveTo(GameObject.Find("fillingBox"),iTween.Hash("x",1.35f,"y",0.49,"speed",2f,
					              "easetype",iTween.EaseType.linear,"islocal",true));
					
					iTween.ScaleTo(GameObject.Find("fillingBox"),iTween.Hash("x",0.4432605f,"y",0.4921307f,"speed",0.5f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds(1f);
					// After 1 second the background scrolls, and 4 seconds later the box is
					// parented to driver so it leaves with it; nextBtn unlocks at that point.
					iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",-10.84f,"speed",2f,"easetype",iTween.EaseType.linear,"islocal",true));
					Debug.Log("Hello");
						yield return new WaitForSeconds(4f);
					GameObject.Find("fillingBox").transform.parent = GameObject.Find("driver").transform;
					GameObject.Find("wheels").GetComponent<Animator>().enabled=true;
					iTween.MoveTo(GameObject.Find("driver"),iTween.Hash("x",15.84f,"speed",2f,"easetype",iTween.EaseType.linear,"islocal",true));
					workDoneSOund.Play();
					GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
					GameObject.Find ("okayParticles3").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().sortingOrder = 50;
					iTween.ScaleTo(GameObject.Find("nextBtn"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
				}
		}
		// Checked after every trigger on either object; at three drops it waits 2 seconds, unlocks
		// side1 and side3, and resets the counter so this runs once.
		if(GameManager.Instance.myCount==3)
		{
				yield return new WaitForSeconds(2f);
				GameObject.Find("side1").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("side3").GetComponent<tk2dButton>().enabled=true;
				GameObject.Find("side1Hand").GetComponent<SpriteRenderer>().sortingOrder = 100;
			GameManager.Instance.myCount=0;
			
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
