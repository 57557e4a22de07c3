/*
 * Runs a three-press tagging step on the packages chosen in GameManager, in the same way as the
 * stamping step. Start enables the bouquet or garland sprites and their shoper props, but not the
 * tags, since those appear only when pressed. It then fills the flower slots from flowerSelection,
 * resets the progress flags and disables the machine, close and arrow buttons. playButton,
 * offButton and machineOnBtn pass control in a cycle by enabling each other's buttons. temp counts
 * presses, and GameManager.Instance.detectingFlag and myFlag track conveyor stops. The third press
 * calls stopAllWork, and showNextScene sets scene number 13 for the loading scene.
 */
using System.Collections;
using UnityEngine;

public class taggingScript : MonoBehaviour
{
    public AudioSource pickigSound;
    public AudioSource workDoneSound;
    public AudioSource cliclingSound;
    public AudioSource goToNext;
    public AudioSource beltSound;
    public AudioSource showerSound;
    public bool workFlag;
    /// <summary>
    /// Set after the conveyor's second move. From then on, every playButton call sends it to x
    /// 14.93.
    /// </summary>
    public bool myFlag;
    /// <summary>
    /// Press count for the machine. Values 1 to 3 pick which tag is revealed, and 3 ends the step.
    /// </summary>
    public int temp;
    public int var;
    /// <summary>
    /// Cursor into flowerSelection that wraps at 3, so only entries 0 to 2 are used.
    /// </summary>
    public int index;
    /// <summary>
    /// Looked up by a flowerSelection value minus one, so a value of 1 maps to element 0.
    /// </summary>
    public Sprite[] flowers_arr;

    void Start()
    {
        index = 0;
        if (GameManager.Instance.selection == "bouquet")
        {
            for (int i = 1; i <= 4; i++)
            {
                GameObject.Find ("bouquet" + i).GetComponent<SpriteRenderer>().enabled = true;
                // Unlike the stamping scene, no tag sprites are enabled here. Tags appear only
                // through sortingOrder changes in machineOnBtn.
                GameObject.Find("shoper" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    // "apple" + j + i gives names such as "apple23" for j=2, i=3: four slots on
                    // each of four bouquets.
                    GameObject.Find("apple" + j + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {

                    // Four slots against a three-entry cycle shifts each bouquet's pattern.
                    // Bouquet 1 reads entries 0, 1, 2, 0, and bouquet 2 reads 1, 2, 0, 1.
                    GameObject.Find("apple" + j + "" + i).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index] - 1];

                    index = index + 1;
                    // Resets before index can reach 3, so flowerSelection[3] and beyond are never
                    // read.
                    if (index == 3)
                    {
                        index = 0;
                    }

                }
            }
        }
        if (GameManager.Instance.selection == "mala")
        {
            for (int i = 1; i <= 4; i++)
            {
                GameObject.Find("mala" + i).GetComponent<SpriteRenderer>().enabled = true;
                // Garland shopers use the doubled name, for example "shoper22" for i=2.
                GameObject.Find("shoper" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {
                    // Slot names double j and then add i, so j=4, i=1 gives "apple441": six slots
                    // per garland.
                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {

                    // With six slots per garland, the three-entry cycle restarts at entry 0 for
                    // each garland.
                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index] - 1];

                    index = index + 1;
                    if (index == 3)
                    {
                        index = 0;
                    }

                }
            }
        }
        // Uses the same object names and flower pattern as "mala".
        if (GameManager.Instance.selection == "circleMala")
        {
            for (int i = 1; i <= 4; i++)
            {
                GameObject.Find("mala" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("shoper" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {
                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {

                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index] - 1];

                    index = index + 1;
                    if (index == 3)
                    {
                        index = 0;
                    }

                }
            }
        }
        myFlag = false;
        var = 0;
        // Clearing this shared flag makes the first conveyor move in this scene go to its first
        // stop.
        GameManager.Instance.detectingFlag = false;
        workFlag = false;
        temp = 0;
        // Sets the main camera's width-to-height ratio to 1.5.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);
        GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
        GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
        // Idle hint: the hand loops back and forth toward this local point until a button handler
        // moves it.
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }
    IEnumerator machineOnBtn()
    {
        GameObject.Find ("clipperParticles1").GetComponent<ParticleSystem> ().Play ();
        // Lowers the tagger to y 1.61 over 2 seconds. The press count is updated in the same
        // frame, before any wait.
        iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("y", 1.61f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        temp = temp + 1;
        showerSound.Play ();
        pickigSound.Play ();
        // Locked at once, so the press can't be repeated until offButton enables it again.
        GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        // Adds a small looping z-axis shake while the tagger is down.
        iTween.ShakeRotation (GameObject.Find ("shower"), iTween.Hash ("z", 0.4f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // A 3-second wait, longer than the 2-second move, so the tag appears after the tagger has
        // landed.
        yield return new WaitForSeconds (3f);
        // Bouquets use tag1..tag3. Every other selection falls to the else branch and uses
        // tag11..tag33.
        if (GameManager.Instance.selection == "bouquet")
        {
            if (temp == 1)
            {
                // Sorting order 20 lifts the tag above the package so it shows.
                GameObject.Find("tag1").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
            if (temp == 2)
            {
                GameObject.Find("tag2").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
            if (temp == 3)
            {
                GameObject.Find("tag3").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
        }
        else
        {
            if (temp == 1)
            {
                GameObject.Find("tag11").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
            if (temp == 2)
            {
                GameObject.Find("tag22").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
            if (temp == 3)
            {
                GameObject.Find("tag33").GetComponent<SpriteRenderer>().sortingOrder = 20;
            }
        }
        // Keeps the tag under the tagger for 2 more seconds before it lifts away.
        yield return new WaitForSeconds (2f);
        // Issued before the rise back to y 5.21 over 2 seconds.
        iTween.ShakeRotation (GameObject.Find ("shower"), iTween.Hash ("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("y", 5.21f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        showerSound.Stop ();
        // Hands control back to the conveyor. If this was the third press, stopAllWork just below
        // disables the button again in the same frame.
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();
        // After three tags, every package in the run is done.
        if (temp == 3)
        {
            stopAllWork();
        }
    }
    /// <summary>
    /// Moves the conveyor one stop. The first call goes to x 4.74 and sets the shared flag, the
    /// second goes to 9.81 and sets myFlag, and later calls go to 14.93.
    /// </summary>
    IEnumerator playButton()
    {
        GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;
        beltSound.Play ();
        pickigSound.Play ();
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
        // Replaces the idle pingPong loop with a one-off move, then sorts the hand to -1, behind
        // sprites with higher sorting order.
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.74f, "y", -1.5, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        // The shared flag is cleared in Start, so the first stop depends on Start having run in
        // this scene.
        if (GameManager.Instance.detectingFlag == false) {
            iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 4.74f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameManager.Instance.detectingFlag = true;
        } else {
            if (myFlag == false) {
                iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 9.81f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
                myFlag = true;
            }
            else
            {
                iTween.MoveTo (GameObject.Find ("trainLine"), iTween.Hash ("x", 14.93f, "time", 1.5f, "easetype", iTween.EaseType.linear, "islocal", true));
            }
        }
        // Waits out the 1.5-second conveyor move before trainCloseBtn becomes usable.
        yield return new WaitForSeconds (1.5f);
        GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();
    }
    /// <summary>
    /// Stops the belt, enables machineOnBtn and disables both train buttons. It shows trainOnBtn
    /// again at order 12 and brings showerHand forward to order 12.
    /// </summary>
    void offButton()
    {
        GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
        beltSound.Stop ();
        pickigSound.Play ();
        GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.74f, "y", -1.5, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
    }
    /// <summary>
    /// Finishes the step: it plays the done sound, hides the hand, disables trainOnBtn, and enables
    /// the arrow and brings it forward with a 1.2x pulse that loops until the scene ends.
    /// </summary>
    void stopAllWork()
    {
        workDoneSound.Play ();
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();
        GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("fruitWashingArrow").GetComponent<SpriteRenderer> ().sortingOrder = 50;
        iTween.ScaleTo (GameObject.Find ("fruitWashingArrow"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        workFlag = false;
    }
    /// <summary>
    /// The 0.3-second delay lets the click sound play before the scene change.
    /// </summary>
    IEnumerator showNextScene()
    {
        cliclingSound.Play ();
        yield return new WaitForSeconds (0.3f);
        Application.LoadLevel ("LoadingScene");
        // Static, so the loading scene can read this value after the level load.
        LoadingScene.SceneNumber = 13;
    }
    void Update()
    {
    }
}
