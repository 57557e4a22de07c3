using UnityEngine;

/// <summary>
/// The loading scene's script: a scene's next button loads "LoadingScene" and sets SceneNumber in
/// the same frame, and on Start this loads the level whose build index is SceneNumber.
/// </summary>
public class LoadingScene : MonoBehaviour {
	public static int SceneNumber;

	void Start () {
		Application.LoadLevel (SceneNumber);
	}
}
