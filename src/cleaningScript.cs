/*
 * Sets up the flower-cutting scene when it starts. It hides the banner and resets the GameManager
 * counters that cuttingFlowerScript counts up. It fills the 3x3 flower grid from the player's
 * three selections, then switches off the buttons, particles, colliders and machine animators
 * until later steps turn them on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cleaningScript : MonoBehaviour
{

	public  int index;
	public Sprite[] flowers_arr;
	public AudioSource cliclingSound;

	/// <summary>
	/// Start runs as a coroutine so the two scissor animators can be switched off half a second
	/// after everything else, while the cleaner is already sliding in.
	/// </summary>
	private IEnumerator Start()
	{
                DorbeVan.HideAddBanner();
		GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = false;
		GameManager.Instance.cuttedFlowerCount = 0;
		GameManager.Instance.sezerCount = 0;

		index = 0;

		// Each j picks one selection: index goes 0, 1, 2 and then wraps to 0. So f11, f21 and f31
		// use flowerSelection[0], f12 to f32 use [1], and f13 to f33 use [2]. Selection values are
		// 1-based, so a value of 2 shows flowers_arr[1].
		for (int j=1;j<=3;j++)
		{
			for(int i=1;i<=3;i++)
			{
				GameObject.Find("f" + i + j).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index]-1];
			}

			index++;

			if(index == 3){
				index=0;
			}

		}

		GameObject.Find ("seedPacket").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("seedPacket2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("seedPacket3").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("spray_particle").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("particles").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("waterParticles").GetComponent<ParticleSystem> ().Stop ();

		GameObject.Find ("wraper1").GetComponent<BoxCollider> ().enabled = false;

		GameObject.Find ("diggingMachine").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("mudClosingMachine").GetComponent<Animator> ().enabled = false;

		GameManager.Instance.cleanLeafsCount = 0;

		iTween.MoveTo (GameObject.Find ("cleaner"), iTween.Hash ("x", -5.36f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
		GameObject.Find ("cleaner").AddComponent<Drag> ();

		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("sezer").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("cuttingFlowerSezer").GetComponent<Animator> ().enabled = false;

	}

	/// <summary>
	/// Plays the click and waits 0.3 s so it is heard, then loads LoadingScene with scene number 17
	/// passed in a static field.
	/// </summary>
	private IEnumerator showNextScene()
	{
		cliclingSound.Play ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 17;
	}

	private void Update ()
	{
	}
}
