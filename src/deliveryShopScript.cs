/*
 * Receives dragged items at the shop. When one of the six expected bouquets or malas enters the
 * shop's trigger, it is locked, slid to its own fixed slot and counted in
 * GameManager.Instance.flowerCount. The sixth delivery calls stopAllWork, which plays particles
 * and re-enables the pulsing home button that deliveryScript disabled at Start.
 */
using UnityEngine;

public class deliveryShopScript : MonoBehaviour {
	/// <summary>
	/// draggingSound plays on every trigger entry at the shop, whether or not the entering object
	/// is an expected item.
	/// </summary>
	public AudioSource draggingSound, workDoneSound;


	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Only an object named "shop" reacts. With selection "bouquet" the six bouquets count; any
	/// other selection falls to the else branch, so "mala" and "circleMala" both accept the six
	/// malas.
	/// </summary>
	void OnTriggerEnter(Collider col) {

		if (transform.name == "shop") {
						if (GameManager.Instance.selection == "bouquet") {
								draggingSound.Play ();
								if (col.gameObject.name== "bouquet1" || col.gameObject.name== "bouquet2" || col.gameObject.name== "bouquet3" || 
										col.gameObject.name== "bouquet11" || col.gameObject.name== "bouquet22" || col.gameObject.name== "bouquet33") {

										GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
										GameManager.Instance.flowerCount += 1;

										// Removing Drag and the collider stops further dragging
										// and further trigger entries, so each item adds to
										// flowerCount once and six counts mean six distinct items.
										Destroy(col.gameObject.GetComponent<Drag>());
										Destroy(col.gameObject.GetComponent<BoxCollider>());

										// Each item has its own slot at y 2.08, about one unit
										// apart from the next, reached in one second. For example,
										// bouquet1 goes to x -3.44 and bouquet33 to x 1.35.
										if(col.gameObject.name == "bouquet1") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",-3.440503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}

										if(col.gameObject.name == "bouquet2") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",-2.450503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}

										if(col.gameObject.name == "bouquet3") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",-1.450503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}
				
										if(col.gameObject.name == "bouquet11") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",-0.530503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}

										if(col.gameObject.name == "bouquet22") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",0.4294969f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}

										if(col.gameObject.name == "bouquet33") {
											iTween.MoveTo(col.gameObject, iTween.Hash("x",1.349497f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
										}

				
				
				
				// Reaching exactly 6 ends the task, and stopAllWork zeroes the count again.
				if(GameManager.Instance.flowerCount == 6) {
					stopAllWork();
				}
				
				
				
				

										
								
					}
				
			}//condition end

		else {

			draggingSound.Play ();
			if (col.gameObject.name== "mala1" || col.gameObject.name== "mala2" || col.gameObject.name== "mala3" || 
			    col.gameObject.name== "mala11" || col.gameObject.name== "mala22" || col.gameObject.name== "mala33") {

				GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.flowerCount += 1;

				Destroy(col.gameObject.GetComponent<Drag>());
				Destroy(col.gameObject.GetComponent<BoxCollider>());
				
				// Malas use the same six slot positions as the matching bouquets.
				if(col.gameObject.name == "mala1") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",-3.440503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				if(col.gameObject.name == "mala2") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",-2.450503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				if(col.gameObject.name == "mala3") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",-1.450503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				if(col.gameObject.name == "mala11") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",-0.530503f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				if(col.gameObject.name == "mala22") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",0.4294969f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				if(col.gameObject.name == "mala33") {
					iTween.MoveTo(col.gameObject, iTween.Hash("x",1.349497f, "y", 2.08f, "time",1f, "easetype", iTween.EaseType.linear, "islocal", true));
				}
				
				
				
				
				if(GameManager.Instance.flowerCount == 6) {
					stopAllWork();
				}
				

				
			}//condition end
			
		}//else

		}//if condition

		
	}//onTrigger
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Zeroes flowerCount and plays four particle systems. It hides hand3, which boxOpenBtn showed,
	/// and re-enables the home button. The button's sorting order is raised to 20 so it draws above
	/// sprites with lower orders, and its scale pulses toward 1.2 in a ping-pong loop.
	/// </summary>
	void stopAllWork() {

		GameManager.Instance.flowerCount = 0;
						GameObject.Find ("okayParticles2").GetComponent<ParticleSystem>().Play();
						GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
						GameObject.Find("Gud2").GetComponent<ParticleSystem>().Play();
						GameObject.Find("Gud3").GetComponent<ParticleSystem>().Play();
		
		
		
		
		GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = true;
		
		GameObject.Find("homeBtn").GetComponent<SpriteRenderer>().sortingOrder = 20;
		GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
		
		
		iTween.ScaleTo(GameObject.Find("homeBtn"), iTween.Hash("x",1.2f, "y", 1.2f, "time",0.8f, "easetype", iTween.EaseType.linear, "looptype",iTween.LoopType.pingPong,"islocal", true));


	}



}
