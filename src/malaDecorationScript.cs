/*
 * Sets up the garland scene and drives its conveyor. Start gives the six items sprites from the
 * three flowers chosen earlier, resets the shared counters and lowers the hanger. playButton and
 * offButton then alternate. playButton advances trainLine to the stop for the current item.
 * offButton makes that item draggable and moves iteration on, wrapping from 6 back to 1. Dropping
 * the item on the garland is handled by malaCollider, which re-enables trainOnBtn for the next
 * cycle.
 */
using UnityEngine;
using System.Collections;

public class malaDecorationScript : MonoBehaviour
{
    public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;
	public AudioSource goToNext;
	public AudioSource beltSound;
	public AudioSource showerSound;
    public bool workFlag;
    public bool myFlag;
    public int temp;
    /// <summary>
    /// 1-based index (1 to 6) of the item the conveyor is presenting. It is read by playButton and
    /// advanced by offButton.
    /// </summary>
    public int iteration;
    /// <summary>
    /// Indexed by a flowerSelection value minus one, so those values are 1-based: a selection of 1
    /// uses element 0.
    /// </summary>
    public Sprite[] flowers_arr;
    void Start()
    {
        // Items 4 to 6 repeat selections 0 to 2, so each chosen flower appears twice.
        // flowerSelection must hold at least three entries.
        GameObject.Find("apple1").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[0]-1];
        GameObject.Find("apple2").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[1]-1];
        GameObject.Find("apple3").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[2]-1];
        GameObject.Find("apple4").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[0]-1];
        GameObject.Find("apple5").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[1]-1];
        GameObject.Find("apple6").GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[2]-1];
        // Counting from 0 means malaCollider reaches 2 only after two full sets in this visit to
        // the scene.
        GameManager.Instance.bouquetCount = 0;
		
        myFlag = false;
        iteration = 1;
        GameManager.Instance.detectingFlag = false;
        workFlag = false;
		temp = 0;
		// Forces a 3:2 camera aspect whatever the screen shape.
		Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.TopCenter);
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
        GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("hanger"), iTween.Hash("y", 4.12f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
    }
    IEnumerator playButton()
    {
        GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
		beltSound.Play();
        pickigSound.Play();
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
        // Each stop moves trainLine by about the gap between successive items. If trainLine is
        // unscaled, item 1 ends near 5.76 − 8.26 = −2.5 and item 2 near 9.33 − 11.88 = −2.55, so
        // each item arrives at roughly the same pickup spot. Any other iteration value leaves the
        // line where it is.
        if (iteration == 1) {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 5.76f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        if (iteration == 2) {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 9.33f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        if (iteration == 3)
        {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 13.03f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        if (iteration == 4)
        {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 16.8f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        if (iteration == 5)
        {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 20.72f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        if (iteration == 6)
        {
            iTween.MoveTo(GameObject.Find("trainLine"), iTween.Hash("x", 24.64f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        // Waits out the 1.5 second move before the close button works, so the item cannot be
        // released while moving.
        yield return new WaitForSeconds(1.5f);
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder=12;
    }
    /// <summary>
    /// Adds Drag only to the current item, then advances iteration. On reaching 7 it wraps to 1 and
    /// lifts all six items to sortingOrder 15.
    /// </summary>
    void offButton() {
        if (iteration == 1) {
            GameObject.Find("apple1").AddComponent<Drag>();
        }
        if (iteration == 2) {
            GameObject.Find("apple2").AddComponent<Drag>();
        }
        if (iteration == 3) {
            GameObject.Find("apple3").AddComponent<Drag>();
        }
        if (iteration == 4) {
            GameObject.Find("apple4").AddComponent<Drag>();
        }
        if (iteration == 5) {
            GameObject.Find("apple5").AddComponent<Drag>();
        }
        if (iteration == 6) {
            GameObject.Find("apple6").AddComponent<Drag>();
        }
        iteration++;
        if (iteration == 7) {
            iteration = 1;
            for (int i = 1; i <= 6; i++)
            {
                GameObject.Find("apple" + i).GetComponent<SpriteRenderer>().sortingOrder = 15;
            }
        }
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop();
        pickigSound.Play();
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        // Both conveyor buttons end up disabled. trainOnBtn comes back only when malaCollider
        // receives the released item.
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("trainParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
    }
    /// <summary>
    /// Like malaCollider's version, but it runs at once, plays workDoneSound and clears workFlag.
    /// </summary>
    void stopAllWork()
    {
		workDoneSound.Play();
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("okayParticles2").GetComponent<ParticleSystem>().Play();
        GameObject.Find("fruitWashingArrow").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("fruitWashingArrow").GetComponent<SpriteRenderer>().sortingOrder = 50;
        iTween.ScaleTo(GameObject.Find("fruitWashingArrow"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        workFlag = false;
    }
    IEnumerator showNextScene()
    {
        cliclingSound.Play();
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 10;
    }
    void Update()
    {
    }
}
