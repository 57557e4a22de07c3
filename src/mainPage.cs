/*
 * Runs the main menu. Start shows a top banner, makes the two menu buttons pulse in scale and
 * swings the title flower back and forth. Two handlers open store pages. The play coroutine plays
 * a click, waits briefly, then loads the loading scene with target scene 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class mainPage : MonoBehaviour {
	public AudioSource playBtnSound;
	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
		iTween.ScaleTo(GameObject.Find("rateUs"), iTween.Hash("x",0.83f,"y",0.77f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.ScaleTo(GameObject.Find("moreFun"), iTween.Hash("x",0.83f,"y",0.77f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.RotateTo(GameObject.Find("titleFlower"), iTween.Hash("z",15,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}
	public void rateUs(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorreno.flower.factory.boutique.salon");
	}
	public void moreFun(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorreno");
	}
	/// <summary>
	/// The 0.3 second wait lets the click sound start before the scene switch. Unity applies
	/// LoadLevel at the end of the frame, so setting SceneNumber on the next line still lands
	/// before the loading scene starts.
	/// </summary>
	IEnumerator showNextScene(){
		playBtnSound.Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 2;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
