/*
 * Runs a three-press stamping step on the packages chosen in GameManager. Start shows the bouquet
 * or garland sprites, fills each flower slot from flowerSelection, resets the shared progress
 * flags and disables the machine, close and arrow buttons, leaving trainOnBtn as the scene left
 * it. The work then cycles through three steps: playButton moves the conveyor and enables
 * trainCloseBtn, offButton stops the belt and enables machineOnBtn, and machineOnBtn stamps the
 * next package and enables trainOnBtn again. temp, myFlag and GameManager.Instance.detectingFlag
 * carry progress between these calls. After the third press, stopAllWork enables the arrow, and
 * showNextScene hands off to the loading scene.
 */
using System.Collections;
using UnityEngine;

public class stampingScript : MonoBehaviour
{
    public AudioSource pickigSound;
    public AudioSource workDoneSound;
    public AudioSource cliclingSound;
    public AudioSource goToNext;
    public AudioSource beltSound;
    public AudioSource showerSound;
    public bool workFlag;
    /// <summary>
    /// Set once playButton has made the conveyor's second move, so that every later move goes to
    /// the last stop.
    /// </summary>
    public bool myFlag;
    /// <summary>
    /// Number of machine presses so far. Values 1 to 3 pick which stamp is shown, and 3 ends the
    /// step.
    /// </summary>
    public int temp;
    public int var;
    /// <summary>
    /// Position in GameManager.Instance.flowerSelection. It cycles 0, 1, 2, so only the first three
    /// entries are read.
    /// </summary>
    public int index;
    /// <summary>
    /// Indexed by a flowerSelection value minus one, so those values are 1-based: a value of 1
    /// picks element 0.
    /// </summary>
    public Sprite[] flowers_arr;

    void Start()
    {
        index = 0;
        if (GameManager.Instance.selection == "bouquet")
        {
            for (int i = 1; i <= 4; i++)
            {
                // Enables bouquet1..bouquet4 along with the matching single-digit shoper and tag
                // sprites.
                GameObject.Find("bouquet" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("shoper" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("tag" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    // Slot names are "apple" plus j and then i, so j=2, i=3 gives "apple23". That
                    // makes 16 slots for the four bouquets.
                    GameObject.Find("apple" + j + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 4; j++)
                {

                    // Four slots per bouquet don't divide by the three-step cycle, so the pattern
                    // shifts from one bouquet to the next: apple11, apple21, apple31 and apple41
                    // read entries 0, 1, 2, 0, and apple12 starts at entry 1.
                    GameObject.Find("apple" + j + "" + i).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index] - 1];
                    index = index + 1;
                    // Wraps after three, so index never reaches 3 and flowerSelection is read only
                    // at 0 to 2.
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
                // Garland props use the digit twice, for example "shoper11" and "tag11".
                GameObject.Find("shoper" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("tag" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {
                    // Garland slot names repeat j and then add i, so j=2, i=3 gives "apple223".
                    // That makes 6 slots on each of 4 garlands.
                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                for (int j = 1; j <= 6; j++)
                {

                    // Six slots divide evenly by three, so every garland starts back at entry 0.
                    // For example, apple111 to apple661 read entries 0, 1, 2, 0, 1, 2.
                    GameObject.Find("apple" + j + "" + j + "" + i).GetComponent<SpriteRenderer>().sprite = flowers_arr[GameManager.Instance.flowerSelection[index] - 1];
                    index = index + 1;
                    if (index == 3)
                    {
                        index = 0;
                    }

                }
            }
        }
        // Enables and fills the same objects as the "mala" branch.
        if (GameManager.Instance.selection == "circleMala")
        {
            for (int i = 1; i <= 4; i++)
            {
                GameObject.Find("mala" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("shoper" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("tag" + i + "" + i).GetComponent<SpriteRenderer>().enabled = true;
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
        // Cleared on the shared GameManager so the first playButton call in this scene moves the
        // conveyor to its first stop.
        GameManager.Instance.detectingFlag = false;
        workFlag = false;
        temp = 0;
        // Forces a 3:2 camera aspect ratio whatever the screen shape.
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOM_CENTER);
        GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
        GameObject.Find ("fruitWashingArrow").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
        // Starts the hint hand bouncing between its current spot and this point for as long as it
        // is idle; the button methods move it away and restart this loop.
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }
    /// <summary>
    /// Machine press for one package. temp counts presses, 1 to 3, and picks which stamp to reveal:
    /// "stamp1".."stamp3" for a bouquet, the doubled "stamp11".."stamp33" for garlands.
    /// </summary>
    IEnumerator machineOnBtn()
    {
        GameObject.Find ("clipperParticles1").GetComponent<ParticleSystem> ().Play ();
        iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("y", 2.05f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        // Counted before the 2-second wait, so the temp checks after the wait see this press's
        // number.
        temp = temp + 1;
        showerSound.Play ();
        pickigSound.Play ();
        // Disabled right away so a second press can't start an overlapping coroutine while the
        // shower is down.
        GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        // Waits while the shower, moving for 2 seconds, comes down onto the package before the
        // stamp appears.
        yield return new WaitForSeconds (2f);
        if (temp == 1)
        {
            // A sorting order of 20 draws the stamp above the package. Any selection other than
            // "bouquet" takes the doubled garland name.
            GameObject.Find(GameManager.Instance.selection == "bouquet" ? "stamp1" : "stamp11").GetComponent<SpriteRenderer>().sortingOrder = 20;
        }
        if (temp == 2)
        {
            GameObject.Find(GameManager.Instance.selection == "bouquet" ? "stamp2" : "stamp22").GetComponent<SpriteRenderer>().sortingOrder = 20;
        }
        if (temp == 3)
        {
            GameObject.Find(GameManager.Instance.selection == "bouquet" ? "stamp3" : "stamp33").GetComponent<SpriteRenderer>().sortingOrder = 20;
        }
        // Leaves the stamp on view for 1.5 seconds before the shower rises back to y 5.29.
        yield return new WaitForSeconds (1.5f);
        iTween.MoveTo (GameObject.Find ("shower"), iTween.Hash ("y", 5.29f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        showerSound.Stop ();
        // Unlocks the conveyor for the next package. On the third press, stopAllWork below runs in
        // the same frame and turns the button off again.
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();

        // Third press: all three stamps are shown, so the step closes here.
        if (temp == 3)
        {
            stopAllWork();
        }
    }
    /// <summary>
    /// Moves the conveyor one stop and enables the close button after the move. The target comes
    /// from two flags: the first call goes to x 4.74, the second to x 9.81, and every call after
    /// that to x 14.93.
    /// </summary>
    IEnumerator playButton()
    {
        GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;
        beltSound.Play ();
        pickigSound.Play ();
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
        GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();
        // Moves the hand to a fixed point without a loop, which replaces the idle pingPong loop,
        // and then hides it behind the scene.
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.74f, "y", -1.5, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
        GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        // This flag lives on GameManager and is cleared in Start, so the first move depends on
        // Start having run in this scene.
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
        // Matches the 1.5-second conveyor move, so trainCloseBtn can't be pressed before the
        // package arrives.
        yield return new WaitForSeconds (1.5f);
        GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
        GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 12;
        iTween.MoveTo (GameObject.Find ("detectingHand"), iTween.Hash ("x", 3.96f, "y", -1.32f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        GameObject.Find ("spiralParticles").GetComponent<ParticleSystem> ().Play ();
    }
    /// <summary>
    /// Stops the belt and hands control to the machine: it enables only machineOnBtn, shows
    /// trainOnBtn again by sorting order while it stays disabled, and raises showerHand to order
    /// 120 to point at the machine.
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
        GameObject.Find ("showerHand").GetComponent<SpriteRenderer> ().sortingOrder = 120;
    }
    /// <summary>
    /// Ends the step: it plays the done sound, hides the hand, disables trainOnBtn and enables the
    /// arrow with a looping 1.2x pulse. workFlag is cleared here.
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
    /// Plays the click sound and waits 0.3 seconds so it can be heard before the scene changes.
    /// </summary>
    IEnumerator showNextScene()
    {
        cliclingSound.Play ();
        yield return new WaitForSeconds (0.3f);
        Application.LoadLevel ("LoadingScene");
        // SceneNumber is a static field, so its value survives the level load for the loading
        // scene to read.
        LoadingScene.SceneNumber = 3;
    }
    void Update()
    {
    }
}
