/*
 * Builds a delivery scene from choices stored earlier in GameManager.Instance. Awake shows the
 * sprites for the chosen kind of item ("bouquet", "mala" or "circleMala"). It also paints flower
 * sprites by cycling through the first three flowerSelection entries, using the shared index field
 * across every loop. Start disables the home button, zeroes the flower counter that
 * deliveryShopScript counts up to six, and starts an endless back-and-forth car animation.
 * boxOpenBtn opens one of two boxes and makes its three items draggable, and deliveryShopScript
 * then accepts those items at the shop.
 */
using UnityEngine;
using System.Collections;

public class deliveryScript : MonoBehaviour {
	/// <summary>
	/// openSound plays whenever a box opens; clickingSound plays just before the scene change in
	/// showNextScene.
	/// </summary>
	public AudioSource openSound, clickingSound;
	/// <summary>
	/// Cursor into GameManager.Instance.flowerSelection, kept in 0..2 by wrapping at 3. Awake and
	/// the circleMala coroutine share it, so each loop continues the cycle where the previous loop
	/// stopped.
	/// </summary>
	public int index;
	/// <summary>
	/// Flower sprites indexed by a flowerSelection value minus one, so a stored 1 picks element 0;
	/// a stored 0 or a value above the array length throws.
	/// </summary>
	public Sprite[] flowers_arr;


	/// <summary>
	/// Each selection branch is tested separately, so a selection matching none of the three
	/// strings leaves every sprite as the scene set it.
	/// </summary>
	void Awake()
	{
		index = 0;

		if (GameManager.Instance.selection == "bouquet") {
			// Shows the first set of four bouquets, each with its shoper, tag and stamp sprite.
			// The next loop adds a second set of three whose names repeat the digit, so i=2 gives
			// "bouquet22" and "shoper202".
			for(var i=1;i<=4;i++) {
				GameObject.Find ("bouquet" + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i).GetComponent<SpriteRenderer>().enabled = true;
			}

			for(var i=1;i<=3;i++) {
				GameObject.Find ("bouquet" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i + "0" +i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i + "0" +i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i + "0" +i).GetComponent<SpriteRenderer>().enabled = true;
			}

			// Enables two flower sprites per slot; for example i=2, j=3 enables "apple203" and
			// "apple23".
			for(var j=1;j<=3;j++) {
				for(var i=1;i<=4;i++) {
					GameObject.Find ("apple" + i + "0" + j).GetComponent<SpriteRenderer>().enabled = true;
					GameObject.Find ("apple" + i + j).GetComponent<SpriteRenderer>().enabled = true;
				}
			}

			// Both sprites of a slot get the same flower. Across the twelve slots index runs
			// 0,1,2,0,..., so slot k gets flowerSelection[k % 3]. Because 12 is a multiple of 3,
			// index ends back at 0.
			for(var j=1;j<=3;j++) {
				for(var i=1;i<=4;i++) {

					GameObject.Find ("apple" + i + "0" + j).GetComponent<SpriteRenderer>().sprite = flowers_arr
						[GameManager.Instance.flowerSelection[index]-1];

					GameObject.Find ("apple" + i + j).GetComponent<SpriteRenderer>().sprite  = flowers_arr
						[GameManager.Instance.flowerSelection[index]-1];


					index ++;
						if(index == 3) {
						index =0;
						}

				}
			}



		}

		if (GameManager.Instance.selection == "mala") {

			// Besides showing each mala, this makes its tag and stamp children of it, so they
			// follow the mala's transform when it moves or is dragged.
			for(var i=1;i<=4;i++) {
				GameObject.Find ("mala" + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i+ i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i +i).GetComponent<SpriteRenderer>().enabled = true;

				GameObject.Find ("tag" + i + i).transform.parent = GameObject.Find ("mala" + i).transform;
				GameObject.Find ("stamp" + i +i).transform.parent = GameObject.Find ("mala" + i).transform;


			}
			
			// Second mala set: i=2 gives "mala22", with tag and stamp named "tag2222" and
			// "stamp2222", parented the same way.
			for(var i=1;i<=3;i++) {
				GameObject.Find ("mala" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i + i+i+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i + i+i+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i +i+i+i).GetComponent<SpriteRenderer>().enabled = true;

				GameObject.Find ("tag" + i + i+i+i).transform.parent = GameObject.Find ("mala" + i+ i).transform;
				GameObject.Find ("stamp" + i +i+i+i).transform.parent = GameObject.Find ("mala" + i+ i).transform;
			}

			// These eighteen sprites take flowers starting at index 0. Because 18 is a multiple of
			// 3, the 24-sprite loop below also starts at index 0.
			for(var j=1;j<=3;j++) {
				for(var i=1;i<=6;i++) {

						// The pattern i,i,j,j gives names such as "apple1111" through "apple6633".
						// The two loops below use i,i,j, giving "apple111" through "apple664".
						GameObject.Find ("apple" + i + i + j+j).GetComponent<SpriteRenderer>().enabled = true;

					GameObject.Find ("apple" + i + i + j+j).GetComponent<SpriteRenderer>().sprite = flowers_arr
						[GameManager.Instance.flowerSelection[index]-1];


					index ++;
					if(index == 3) {
						index =0;
					}


					
				}
			}

			// Enables the 24 three-digit flower sprites before the next loop gives them flowers.
			for(var j=1;j<=4;j++) {
				for(var i=1;i<=6;i++) {

					GameObject.Find ("apple" + i + i + j).GetComponent<SpriteRenderer>().enabled = true;

				}
			}

			for(var j=1;j<=4;j++) {
				for(var i=1;i<=6;i++) {
					
					GameObject.Find ("apple" + i + i + j).GetComponent<SpriteRenderer>().sprite = flowers_arr
						[GameManager.Instance.flowerSelection[index]-1];
					
					
					index ++;
					if(index == 3) {
						index =0;
					}
					
					
					
				}
			}

		}

		//circleMala
		if (GameManager.Instance.selection == "circleMala") {
			for(var i=1;i<=3;i++) {
				// Turns both mala sets to local z 200 degrees. The very high speed makes the tween
				// finish almost at once.
				iTween.RotateTo(GameObject.Find("mala" + i), iTween.Hash("z",200f, "speed",90000f, "easetype", iTween.EaseType.linear, "islocal", true));
				iTween.RotateTo(GameObject.Find("mala" + i + i), iTween.Hash("z",200f, "speed",90000f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find ("mala" + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i +i).GetComponent<SpriteRenderer>().enabled = true;
				
				
			}
			
			for(var i=1;i<=3;i++) {
				GameObject.Find ("mala" + i + i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("shoper" + i + i+i+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("tag" + i + i+i+i).GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find ("stamp" + i +i+i+i).GetComponent<SpriteRenderer>().enabled = true;
				
				
				
			}

			// The coroutine yields before it touches index, so the loops below run first. Their 24
			// iterations start and end at index 0, and the coroutine then continues the cycle from
			// there after its short wait.
			StartCoroutine(circleMala());	

			//4 line
					for(var j=1;j<=4;j++) {
						for(var i=1;i<=6;i++) {
							
							GameObject.Find ("apple" + i + i + j).GetComponent<SpriteRenderer>().enabled = true;
							
						}
					}

					for(var j=1;j<=4;j++) {
						for(var i=1;i<=6;i++) {
							
							GameObject.Find ("apple" + i + i + j).GetComponent<SpriteRenderer>().sprite = flowers_arr
								[GameManager.Instance.flowerSelection[index]-1];
							
							
							index ++;
							if(index == 3) {
								index =0;
							}



						}
					}
	



		}//circle Mala

	}//awake

	/// <summary>
	/// Used only for "circleMala". After a 0.01 s wait it enables and colours the 18 four-digit
	/// flower sprites. It then parents each mala's tag and stamp under that mala, which the "mala"
	/// branch does directly in Awake.
	/// </summary>
	IEnumerator circleMala() {

		yield return new WaitForSeconds(0.01f);

		for(var j=1;j<=3;j++) {
								for(var i=1;i<=6;i++) {
									
									GameObject.Find ("apple" + i + i + j+j).GetComponent<SpriteRenderer>().enabled = true;
									
									GameObject.Find ("apple" + i + i + j+j).GetComponent<SpriteRenderer>().sprite = flowers_arr
										[GameManager.Instance.flowerSelection[index]-1];
									
									
									index ++;
									if(index == 3) {
										index =0;
									}

									
								}

			


			
			GameObject.Find ("tag" + j +j).transform.parent = GameObject.Find ("mala" + j).transform;
			GameObject.Find ("stamp" + j +j).transform.parent = GameObject.Find ("mala" + j).transform;
			
			GameObject.Find ("tag" + j + j+j+j).transform.parent = GameObject.Find ("mala" + j+ j).transform;
			GameObject.Find ("stamp" + j +j+j+j).transform.parent = GameObject.Find ("mala" + j+ j).transform;


		}

	}//circleMala


	/// <summary>
	/// The home button stays disabled until deliveryShopScript.stopAllWork enables it after six
	/// deliveries. flowerCount is zeroed here so that count starts from nothing.
	/// </summary>
	void Start () {

	  GameObject.Find ("homeBtn").GetComponent<tk2dButton>().enabled = false;

		// Requests a bottom-positioned banner through DorbeVan.
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM);

		GameManager.Instance.flowerCount = 0;

		StartCoroutine(carsMoving());
		

	}//Start

	/// <summary>
	/// One round trip. Both cars move in opposite directions along local x at speed 3. After 6 s
	/// they turn, swap to their alternate sprites (car11, car22) and head back. After another 6 s
	/// they turn again and restore the original sprites. The coroutine then starts itself again, so
	/// the animation repeats indefinitely.
	/// </summary>
	IEnumerator carsMoving() {

		iTween.MoveTo(GameObject.Find("car1"), iTween.Hash("x",8.34f, "speed",3f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("car2"), iTween.Hash("x",-8.34f, "speed",3f, "easetype", iTween.EaseType.linear, "islocal", true));

		yield return new WaitForSeconds(6);

		// A 180-degree turn about y mirrors each car so it faces its new direction of travel.
		iTween.RotateTo (GameObject.Find ("car1"), iTween.Hash ("y", 180f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("car2"), iTween.Hash ("y", 0f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));

		iTween.MoveTo(GameObject.Find("car1"), iTween.Hash("x",-7.21f, "speed",3f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.MoveTo(GameObject.Find("car2"), iTween.Hash("x",7.21f, "speed",3f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		GameObject.Find("car1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("car11").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("car2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("car22").GetComponent<SpriteRenderer>().enabled = true;

		yield return new WaitForSeconds(6);

		iTween.RotateTo (GameObject.Find ("car1"), iTween.Hash ("y", 0f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
		iTween.RotateTo (GameObject.Find ("car2"), iTween.Hash ("y", 180f, "speed", 1000f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		GameObject.Find("car1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("car11").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("car2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("car22").GetComponent<SpriteRenderer>().enabled = false;
		StartCoroutine(carsMoving());

	}//End car moving

	/// <summary>
	/// Opens box 1 or 2; any other number only plays the sound and shows hand3. Destroying the
	/// box's button and collider stops it from being opened twice. The box's items only become
	/// draggable here: bouquets when selection is "bouquet", otherwise malas, including for
	/// "circleMala".
	/// </summary>
	void boxOpenBtn(int boxNumber) {

		openSound.Play();

		GameObject.Find ("hand3").GetComponent<SpriteRenderer>().enabled = true;

		if (boxNumber == 1) {
						GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
						Destroy (GameObject.Find("box1").GetComponent<tk2dButton>());
						Destroy (GameObject.Find("box1").GetComponent<BoxCollider>());


						// Box 1 reveals side1 to side4 and frees the first three items
						// (bouquet1..3 or mala1..3).
						for (var i =1; i<=4; i++) {
								GameObject.Find ("side" + i).GetComponent<SpriteRenderer>().enabled = true;
						}

						for (var i =1; i<=3; i++) {
			                    if(GameManager.Instance.selection == "bouquet") {
								GameObject.Find ("bouquet" + i).AddComponent<Drag>();
			                     }

								else {

									GameObject.Find ("mala" + i).AddComponent<Drag>();
			                      }
						}



				} // b1

				// Box 2 reveals side11 to side44 and frees the doubled names such as "bouquet22"
				// or "mala33".
				if (boxNumber == 2) {
						GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
						Destroy (GameObject.Find("box2").GetComponent<tk2dButton>());
						Destroy (GameObject.Find("box2").GetComponent<BoxCollider>());

						for (var i =1; i<=4; i++) {
								GameObject.Find ("side" + i + i).GetComponent<SpriteRenderer>().enabled = true;
						}

						for (var i =1; i<=3; i++) {
					
							if(GameManager.Instance.selection == "bouquet") {
								GameObject.Find ("bouquet" + i+i).AddComponent<Drag>();
							}

							else {

								GameObject.Find ("mala" + i +i).AddComponent<Drag>();
							}
					}
				}
	}

	/// <summary>
	/// Gives the click sound 0.3 s to play before "LoadingScene" loads. SceneNumber is static, so
	/// the value set right after the load request is still there once the scene has changed.
	/// </summary>
	IEnumerator showNextScene() {
		clickingSound.Play();
		yield return new WaitForSeconds(0.3f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 0;
	}

	void Update () {

	}




	}
