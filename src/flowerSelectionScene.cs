/*
 * Lets the player pick three different flowers out of nine and stores the picks, as the numbers 1
 * to 9 in pick order, in GameManager.Instance.flowerSelection for the later scenes. Start resets
 * the shared selection state, and frame records each tap. The third tap locks all the buttons and
 * moves on to loading scene number 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class flowerSelectionScene : MonoBehaviour {
	public AudioSource clickSound;

	/// <summary>
	/// The next free slot in flowerSelection; it goes 0, 1, 2 as picks arrive.
	/// </summary>
	public int index;
	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopLeft);

		GameManager.Instance.flowersList = new List<GameObject>();
		index =0;
		// Always three slots; later scenes read entries 0 to 2 and subtract one from each value to
		// index their sprite arrays.
		GameManager.Instance.flowerSelection = new int[3];
		GameManager.Instance.selectionCount=0;
		iTween.RotateTo(GameObject.Find("title"),iTween.Hash("z",-5.0f,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}
	/// <summary>
	/// Each branch stores frameNumber itself, so tapping 4, then 1, then 7 leaves flowerSelection
	/// as {4, 1, 7}. Disabling the tapped button stops the same flower from being picked twice.
	/// </summary>
	IEnumerator frame(int frameNumber){
		GameManager.Instance.selectionCount++;
		clickSound.Play();
		if(frameNumber == 1){
			GameManager.Instance.flowerSelection[index] = 1;
			index++;
			GameObject.Find("1").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud1").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 2){
			GameManager.Instance.flowerSelection[index] = 2;
			index++;
			GameObject.Find("2").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud2").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 3){
			GameManager.Instance.flowerSelection[index] = 3;
			index++;
			GameObject.Find("3").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud3").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 4){
			GameManager.Instance.flowerSelection[index] = 4;
			index++;
			GameObject.Find("4").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud4").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 5){
			GameManager.Instance.flowerSelection[index] = 5;
			index++;
			GameObject.Find("5").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud5").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 6){
			GameManager.Instance.flowerSelection[index] = 6;
			index++;
			GameObject.Find("6").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud6").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 7){
			GameManager.Instance.flowerSelection[index] = 7;
			index++;
			GameObject.Find("7").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud7").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 8){
			GameManager.Instance.flowerSelection[index] = 8;
			index++;
			GameObject.Find("8").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud8").GetComponent<ParticleSystem>().Stop();
		}
		if(frameNumber == 9){
			GameManager.Instance.flowerSelection[index] = 9;
			index++;
			GameObject.Find("9").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Gud9").GetComponent<ParticleSystem>().Stop();
		}
		// On the third pick all nine buttons lose their tk2dButton component, so no further tap
		// reaches frame during the 1 second wait.
		if(GameManager.Instance.selectionCount==3){
			index=0;
			for(int i=1;i<=9;i++){
				Destroy(GameObject.Find(""+i).GetComponent<tk2dButton>());
			}
			yield return new WaitForSeconds(1.0f);
			Application.LoadLevel("LoadingScene");
			LoadingScene.SceneNumber=1;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
