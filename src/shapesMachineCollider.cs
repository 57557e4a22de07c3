/*
 * Reacts to fruit dropping into the machine's upper layer. Each apple that enters is counted in
 * GameManager.Instance.itemsCount, locked against further dragging and slid into place. Once the
 * count reaches three, showNext resets the count to zero. After a pause it slides in the pieces
 * that match GameManager.Instance.selection, and stopAllWork then hides the machine prompts and
 * makes the fruit-washing arrow clickable and pulsing. The count is shared with other code, and
 * showNext is the only place here that resets it.
 */
using UnityEngine;
using System.Collections;

public class shapesMachineCollider : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Runs as a coroutine so the later sorting-order changes can be delayed. It acts only when
	/// this collider's object is named upperLayer and the object entering is apple1, apple2 or
	/// apple3.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col){
		if(transform.name == "upperLayer"){
			if(col.gameObject.name == "apple1" || col.gameObject.name == "apple2" || col.gameObject.name == "apple3"){
				GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.itemsCount++;
				// Removing Drag and BoxCollider stops the player from moving the apple again. It
				// also keeps the apple from setting off this trigger a second time and being
				// counted twice.
				Destroy(col.gameObject.GetComponent<Drag>());
				Destroy(col.gameObject.GetComponent<BoxCollider>());
				iTween.MoveTo(col.gameObject, iTween.Hash("x",-0.33f,"y",0.17f,"time",2.0f,"easetype",iTween.EaseType.linear,"islocal",true));
				yield return new WaitForSeconds(1f);
				GameObject.Find("lariyan").GetComponent<SpriteRenderer>().sortingOrder = 27;
				GameObject.Find("lariyan1").GetComponent<SpriteRenderer>().sortingOrder = 27;
				iTween.MoveTo(GameObject.Find("lariyan"), iTween.Hash("y",-0.24f,"speed",50f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
				Debug.Log(GameManager.Instance.itemsCount);
				GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 100;
				GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
				// The count was raised before the one-second wait, so this check sees the updated
				// value. For example, the third apple takes the count from 2 to 3 and starts
				// showNext here.
				if(GameManager.Instance.itemsCount == 3){
					StartCoroutine(showNext());
				}
				yield return new WaitForSeconds(3f);
				GameObject.Find("lariyan").GetComponent<SpriteRenderer>().sortingOrder = -1;
				GameObject.Find("lariyan1").GetComponent<SpriteRenderer>().sortingOrder = -1;
			}
		}
	}
	IEnumerator showNext(){
		GameManager.Instance.itemsCount = 0;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(2f);
		// Both selection names are tested in turn. For any other selection nothing slides in and
		// stopAllWork never starts, so the fruit-washing arrow stays disabled.
		if(GameManager.Instance.selection == "mala"){
			iTween.MoveTo(GameObject.Find("mala1"), iTween.Hash("x",12.07f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(2f);
			iTween.MoveTo(GameObject.Find("mala2"), iTween.Hash("x",8.98f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			StartCoroutine(stopAllWork());
		}
		if(GameManager.Instance.selection == "circleMala"){
			iTween.MoveTo(GameObject.Find("circleMala1"), iTween.Hash("x",12.07f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds(2f);
			iTween.MoveTo(GameObject.Find("circleMala2"), iTween.Hash("x",8.98f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
			StartCoroutine(stopAllWork());
		}
	}
	IEnumerator stopAllWork(){
		GameObject.Find("dragHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		yield return new WaitForSeconds(2f);
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
		iTween.ScaleTo(GameObject.Find("fruitWashingArrow"), iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
