using UnityEngine;

/// <summary>
/// Keeps this object, and its music, alive across scene loads.
/// </summary>
public class BgSoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
