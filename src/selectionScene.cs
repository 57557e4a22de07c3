/*
 * Lets the player choose one of three product types. Start shows a banner and loops a title swing
 * and pulses on three choices. frame(n) stores the choice as a string in
 * GameManager.Instance.selection, stops that choice's particles and removes the buttons from all
 * three choices. After a short pause it loads the loading scene with target 16. A frameNumber
 * outside 1 to 3 stores nothing but still loads.
 */
using UnityEngine;
using System.Collections;
public class selectionScene : MonoBehaviour {
	public AudioSource clickSound;

	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
		iTween.RotateTo (GameObject.Find ("title"), iTween.Hash ("z", -5, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		iTween.ScaleTo (GameObject.Find ("phool1"), iTween.Hash ("x", 1.05f, "y", 1.05f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		iTween.ScaleTo (GameObject.Find ("phool2"), iTween.Hash ("x", 1.05f, "y", 1.05f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		iTween.ScaleTo (GameObject.Find ("phool3"), iTween.Hash ("x", 1.05f, "y", 1.05f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}
	IEnumerator frame(int frameNumber){
		clickSound.Play ();
		if (frameNumber == 1) {
			GameManager.Instance.selection = "bouquet";
			GameObject.Find ("Gud1").GetComponent<ParticleSystem> ().Stop ();
			// Destroying every choice's button blocks a second pick during the 0.3 second wait.
			for (int i = 1; i <= 3; i++) {
				Destroy (GameObject.Find ("phool" + i).GetComponent<tk2dButton> ());
			}	
		}
		if (frameNumber ==2) {
			GameManager.Instance.selection = "mala";
			GameObject.Find ("Gud2").GetComponent<ParticleSystem> ().Stop ();
			for (int i = 1; i <= 3; i++) {
				Destroy (GameObject.Find ("phool" + i).GetComponent<tk2dButton> ());
			}
		}
		if (frameNumber == 3) {
			GameManager.Instance.selection = "circleMala";
			GameObject.Find ("Gud3").GetComponent<ParticleSystem> ().Stop ();
			for (int i = 1; i <= 3; i++) {
				Destroy (GameObject.Find ("phool" + i).GetComponent<tk2dButton> ());
			}
		}
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		// All three choices go to scene 16; the later scenes tell them apart only through
		// GameManager.Instance.selection.
		LoadingScene.SceneNumber = 16;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
