/*
 * Shows an exit dialog while Escape is held and handles its four buttons: open a store page, quit,
 * close the dialog, or open the developer page.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit_script : MonoBehaviour 
{
	public GameObject exit;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held. The menu buttons are disabled so the menu
		// under the dialog cannot be clicked.
		if(Input.GetKey(KeyCode.Escape)){
			exit.SetActive(true);
			GameObject.Find("play").GetComponent<Button>().enabled = false;
			GameObject.Find("rateus").GetComponent<Button>().enabled = false;
			GameObject.Find("more").GetComponent<Button>().enabled = false;
		}
	}
	public void exit_btns(int btn)
	{
		// Case 3 restores what the Escape handler changed; any value outside 1 to 4 does nothing.
		switch(btn)
		{
			case 1:
			{
				Debug.Log("rate");
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.weddingtailorfashion");
				break;
			}
			case 2:{
				Debug.Log("no");
				Application.Quit();
				break;
			}
			case 3:
			{
				Debug.Log("nthng");
				exit.SetActive(false);
				GameObject.Find("play").GetComponent<Button>().enabled = true;
				GameObject.Find("rateus").GetComponent<Button>().enabled = true;
				GameObject.Find("more").GetComponent<Button>().enabled = true;
				break;
			}
			case 4:
			{
				Debug.Log("more");
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
				break;
			}

		}
	}
}
