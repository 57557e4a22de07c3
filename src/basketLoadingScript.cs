/*
 * Loads baskets onto the tractor. When a basket touches the tractor's trigger, it is locked,
 * tweened into a fixed slot and parented to the tractor. Each arrival raises the shared
 * loadedCount, and the third one starts a sequence that reorders sprites, moves the front trail,
 * plays dust particles and enables the drive buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class basketLoadingScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Returning IEnumerator makes Unity run this trigger handler as a coroutine, so the waits
    /// below work. It only acts when this object is named tractor.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        if (this.gameObject.transform.name == "tractor")
        {
            if (col.gameObject.name == "loadedBasket1" || col.gameObject.name == "loadedBasket2" || col.gameObject.name == "loadedBasket3")
            {
                GameObject.Find("loadingParticles").GetComponent<ParticleSystem>().Play();
                GameManager.Instance.loadedCount++;
                // This fires once, on the third basket; any later entry pushes the count past 3.
                if (GameManager.Instance.loadedCount == 3)
                {
                    StartCoroutine(loadedDone());
                }
                // Removing Drag and disabling the collider stop the basket from being picked up
                // again or re-entering the trigger and being counted twice.
                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 13;
                if (col.transform.name == "loadedBasket1")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -9.29f, "y", 0.64f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
                    // The 1.5 s wait outlasts the 1 s tween, so parenting happens after the basket
                    // has settled in its slot.
                    yield return new WaitForSeconds(1.5f);
                    GameObject.Find("loadedBasket1").transform.parent= GameObject.Find("tractor").transform;
                }
                if (col.transform.name == "loadedBasket2")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -10.68f, "y", 0.64f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
                    yield return new WaitForSeconds(1.5f);
                    GameObject.Find("loadedBasket2").transform.parent= GameObject.Find("tractor").transform;
                }
                if (col.transform.name == "loadedBasket3")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", -12.06f, "y", 0.64f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
                    yield return new WaitForSeconds(1.5f);
                    GameObject.Find("loadedBasket3").transform.parent= GameObject.Find("tractor").transform;
                }
               
            }
        }
    }
    IEnumerator loadedDone()
    {
        // The front trail goes to sorting order 14, one above the loaded baskets at 13, so it
        // draws over them.
        GameObject.Find("hand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("frontTrail").GetComponent<SpriteRenderer>().sortingOrder = 14;
        yield return new WaitForSeconds(2.0f);
        iTween.MoveTo(GameObject.Find("frontTrail"), iTween.Hash("y", 0.59f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Gud2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("tractorFarwordBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("tractorReverseBtn").GetComponent<tk2dButton>().enabled = true;
    }
	// Update is called once per frame
	void Update () {
	
	}
}
