/*
 * Runs a staged gardening sequence in one scene by moving named scene objects with iTween,
 * starting and stopping particles, toggling sprites and playing sounds. Objects tagged leave_tag
 * count cleaner hits in GameManager.Instance.cleanLeafsCount, and the hit that brings the count to
 * 41 calls stopMovement, which resets every stage counter and brings in the digging machine. After
 * that, each coroutine advances one step per run using its own counter: startDigging digs three
 * holes, the wrapper branches of OnTriggerEnter enable a seed packet after a sezer cut, addSeeds
 * sows three packets and then pours fertilizer into the same holes, closeDigging fills them,
 * waterTank waters them and grows the flowers, and insectSpray clears three insect rows. Most
 * stages end by moving the next stage's object into view. iteration is shared between digging and
 * seeding, so those two stages must run in that order.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Every object carrying this component has its own copies of the counters below, so they advance
/// only on the instance whose coroutines run; OnTriggerEnter decides what role this object plays
/// from its own tag or name.
/// </summary>
public class cleanerCollider : MonoBehaviour
{
    /// <summary>
    /// Shared step counter: startDigging reads 0, 1 and 2 to pick a hole and leaves the value at 1
    /// after the third hole, and addSeeds then reads 1, 2 and 3 to pick the packet and hole
    /// position. stopMovement sets it to 0.
    /// </summary>
    public int iteration;
    public Sprite fertilizer;
    /// <summary>
    /// Set to "done" by the third seed step; while it holds that value the fertilizer pass of
    /// addSeeds also grows the fertilizer sprites. stopMovement clears it to an empty string.
    /// </summary>
    public string fert;
    /// <summary>
    /// Counts addSeeds calls upward from the 1 set by stopMovement; the third call raises it to 4,
    /// which is the case the value &lt;= 4 test in the third seed step accepts.
    /// </summary>
    public int value;
    /// <summary>
    /// Hole index for closeDigging, 0 to 2; after the third hole it is set to 0 and then
    /// incremented, so it ends at 1 until stopMovement sets it back to 0.
    /// </summary>
    public int closingIteration;
    /// <summary>
    /// Pour index for waterTank; the first two pours raise it to 1 and then 2, and it stays at 2
    /// after the last pour.
    /// </summary>
    public int waterIteration;
    /// <summary>
    /// Insect row index for insectSpray, 0 to 2; like the digging counters it ends at 1 after the
    /// third row, because it is reset and then incremented.
    /// </summary>
    public int sprayIteration;
    /// <summary>
    /// cleaningSound is played on every leaf hit and stopped only in stopMovement; the digging,
    /// watering, spray and seeding sounds are started and stopped inside their own coroutines,
    /// while sezerSound is only played.
    /// </summary>
    public AudioSource cleaningSound;
    public AudioSource diggingSound;
    public AudioSource wateringSound;
    public AudioSource insectSpraySound;
    public AudioSource sezerSound;
    public AudioSource seedingSound;
    /// <summary>
    /// False during the seed pass of addSeeds, in which each of the three packets is sown once; set
    /// to true after the third step, which switches addSeeds to the fertilizer pass that reuses
    /// seedPacket at each hole. stopMovement sets it back to false.
    /// </summary>
    public bool flag = false;

    /// <summary>
    /// Flower sprites chosen through GameManager.Instance.flowerSelection, whose entries are used
    /// as 1-based indexes into this array.
    /// </summary>
    public Sprite[] flowers_arr;

    /// <summary>
    /// Keeps the first seed packet from being pressed until the sezer cuts wraper or wraper1,
    /// because only those cuts re-enable its button. Every instance of this component runs the same
    /// line.
    /// </summary>
    private void Start()
    {
        GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = false;
    }

    /// <summary>
    /// Unity runs this handler as a coroutine because it returns IEnumerator, so the waits inside
    /// it delay only this object's reaction. The block that runs depends on this object's tag or
    /// name together with the other collider's name; any other pair does nothing.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider col)
    {
        if (gameObject.transform.tag == "leave_tag")
        {
            if (col.gameObject.name == "cleaner")
            {
                cleaningSound.Play();
                // The count is kept on the GameManager singleton, so hits on every leaf add to one
                // shared total.
                GameManager.Instance.cleanLeafsCount++;
                GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
                // The collider is removed before the wait, so the cleaner cannot count the same
                // leaf twice during the half second before its sprite is hidden.
                Destroy(gameObject.transform.GetComponent<BoxCollider>());
                yield return new WaitForSeconds(0.5f);
                // Only the sprite is switched off; the leaf object stays in the scene.
                gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
                // Only the hit that makes the count exactly 41 ends the cleaning stage.
                // stopMovement then resets the count to 0, so this test cannot fire again until 41
                // more hits arrive.
                if (GameManager.Instance.cleanLeafsCount == 41)
                {
                    // The extra second lets the last leaf disappear before the stage is torn down.
                    yield return new WaitForSeconds(1f);
                    stopMovement();
                }
            }
        }

        // The four wrapper blocks differ only in which wrapper they move and which packet button
        // they enable: wraper and wraper1 enable seedPacket, wraper22 enables seedPacket2 and
        // wraper33 enables seedPacket3.
        if (gameObject.transform.name == "wraper")
        {
            if (col.gameObject.name == "sezer")
            {
                // Removing Drag stops the player from moving the sezer while it performs the cut;
                // startDigging or addSeeds adds a new Drag when the sezer is needed again.
                Destroy(col.gameObject.GetComponent<Drag>());
                // Over 1 second the sezer moves to the cut spot at local x 2.69, y 1.34. Its
                // animation runs for 2 seconds, and the cut sound starts after the first second.
                iTween.MoveTo(GameObject.Find("sezer"),
                    iTween.Hash("x", 2.69f, "y", 1.34f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(1f);
                sezerSound.Play();
                yield return new WaitForSeconds(1f);
                GameObject.Find("sezer").GetComponent<Animator>().enabled = false;
                // The wrapper is reparented under cleaningScene before it is tweened, so the
                // islocal targets y -6 and z -180 are measured against cleaningScene; the wrapper
                // falls over 4 seconds while the pingPong rotation keeps swinging it.
                GameObject.Find("wraper").transform.parent = GameObject.Find("cleaningScene").transform;
                iTween.MoveTo(GameObject.Find("wraper"), iTween.Hash("y", -6f, "time", 4f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("wraper"),
                    iTween.Hash("z", -180f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype",
                        iTween.LoopType.pingPong, "islocal", true));
                // Half a second into the fall the sezer slides away to x -6.07, and only then does
                // the matching packet button become usable.
                yield return new WaitForSeconds(0.5f);
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -6.07f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = true;
            }
        }

        // Same cut sequence for the second wrapper; enabling seedPacket2 lets the second seed step
        // start.
        if (gameObject.transform.name == "wraper22")
        {
            if (col.gameObject.name == "sezer")
            {
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.MoveTo(GameObject.Find("sezer"),
                    iTween.Hash("x", 2.69f, "y", 1.34f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(1f);
                sezerSound.Play();
                yield return new WaitForSeconds(1f);
                GameObject.Find("sezer").GetComponent<Animator>().enabled = false;
                GameObject.Find("wraper22").transform.parent = GameObject.Find("cleaningScene").transform;
                iTween.MoveTo(GameObject.Find("wraper22"), iTween.Hash("y", -6f, "time", 4f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("wraper22"),
                    iTween.Hash("z", -180f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype",
                        iTween.LoopType.pingPong, "islocal", true));
                yield return new WaitForSeconds(0.5f);
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -6.07f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket2").GetComponent<tk2dButton>().enabled = true;
            }
        }

        // Same cut sequence for the third wrapper; enabling seedPacket3 lets the third seed step
        // start.
        if (gameObject.transform.name == "wraper33")
        {
            if (col.gameObject.name == "sezer")
            {
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.MoveTo(GameObject.Find("sezer"),
                    iTween.Hash("x", 2.69f, "y", 1.34f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(1f);
                sezerSound.Play();
                yield return new WaitForSeconds(1f);
                GameObject.Find("sezer").GetComponent<Animator>().enabled = false;
                GameObject.Find("wraper33").transform.parent = GameObject.Find("cleaningScene").transform;
                iTween.MoveTo(GameObject.Find("wraper33"), iTween.Hash("y", -6f, "time", 4f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("wraper33"),
                    iTween.Hash("z", -180f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype",
                        iTween.LoopType.pingPong, "islocal", true));
                yield return new WaitForSeconds(0.5f);
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -6.07f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket3").GetComponent<tk2dButton>().enabled = true;
            }
        }

        // wraper1 is shown and given its collider by the third seed step; cutting it enables
        // seedPacket again, which by then carries the fertilizer-bag sprite.
        if (gameObject.transform.name == "wraper1")
        {
            if (col.gameObject.name == "sezer")
            {
                Destroy(col.gameObject.GetComponent<Drag>());
                iTween.MoveTo(GameObject.Find("sezer"),
                    iTween.Hash("x", 2.69f, "y", 1.34f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").GetComponent<Animator>().enabled = true;
                yield return new WaitForSeconds(1f);
                sezerSound.Play();
                yield return new WaitForSeconds(1f);
                GameObject.Find("sezer").GetComponent<Animator>().enabled = false;
                GameObject.Find("wraper1").transform.parent = GameObject.Find("cleaningScene").transform;
                iTween.MoveTo(GameObject.Find("wraper1"), iTween.Hash("y", -6f, "time", 4f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("wraper1"),
                    iTween.Hash("z", -180f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype",
                        iTween.LoopType.pingPong, "islocal", true));
                yield return new WaitForSeconds(0.5f);
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -6.07f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Ends the leaf-cleaning stage and puts every stage counter into the starting state the later
    /// coroutines expect, so that digging, seeding, closing, watering and spraying each begin at
    /// their first step.
    /// </summary>
    private void stopMovement()
    {
        // Each packet shows the flower sprite chosen for its slot. A selection of 1 maps to
        // flowers_arr[0]; a selection of 0, or one larger than the array length, throws
        // IndexOutOfRangeException.
        GameObject.Find("seedPacket").GetComponent<SpriteRenderer>().sprite =
            flowers_arr[GameManager.Instance.flowerSelection[0] - 1];
        GameObject.Find("seedPacket2").GetComponent<SpriteRenderer>().sprite =
            flowers_arr[GameManager.Instance.flowerSelection[1] - 1];
        GameObject.Find("seedPacket3").GetComponent<SpriteRenderer>().sprite =
            flowers_arr[GameManager.Instance.flowerSelection[2] - 1];

        // flag false with fert empty selects the seed pass. iteration 0 makes the next
        // startDigging dig the first hole, and value 1 means the third addSeeds call sees value 4.
        flag = false;
        fert = string.Empty;

        iteration = 0;
        value = 1;
        closingIteration = 0;
        waterIteration = 0;
        sprayIteration = 0;

        // The cleaner loses Drag and is sent off to x -12.37, its particles stop, and the digging
        // machine moves in to x 4.18, the spot its first dig swings from.
        cleaningSound.Stop();
        Destroy(GameObject.Find("cleaner").GetComponent<Drag>());
        iTween.MoveTo(GameObject.Find("cleaner"),
            iTween.Hash("x", -12.37f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("particles").GetComponent<ParticleSystem>().Stop();
        iTween.MoveTo(GameObject.Find("diggingMachine"),
            iTween.Hash("x", 4.18f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        // With the shared count back at 0, the exact-41 test in OnTriggerEnter cannot end cleaning
        // again straight away.
        GameManager.Instance.cleanLeafsCount = 0;
    }

    /// <summary>
    /// Runs one seeding or fertilizing step, chosen by iteration and flag. With flag false, steps 1
    /// to 3 tip seedPacket, seedPacket2 and seedPacket3 over holes at x 4.77, 2.25 and -0.57, and
    /// step 3 turns the first packet into a fertilizer bag and sets flag true. With flag true,
    /// seedPacket alone visits the same three positions.
    /// </summary>
    private IEnumerator addSeeds()
    {
        seedingSound.Play();
        value++;
        // All three packet buttons are disabled first; the branch that runs re-enables at most one
        // of them, or leaves that to the next wrapper cut.
        GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("seedPacket2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("seedPacket3").GetComponent<tk2dButton>().enabled = false;
        // Steps 1 and 2 raise iteration and leave through yield break, so they skip the reset at
        // the end; only step 3, or an iteration value outside 1 to 3, reaches iteration = 1 and
        // flag = true.
        if (iteration == 1)
        {
            iteration += 1;
            if (flag == false)
            {
                // The packet tilts to z 42 over the first hole, sows for 2 seconds, then
                // straightens.
                iTween.MoveTo(GameObject.Find("seedPacket"),
                    iTween.Hash("x", 4.77f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(2f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                seedingSound.Stop();
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                // The used packet moves aside to x 5.8 and seedPacket2 slides into the ready spot
                // at x 3.63; its button stays disabled until the sezer cuts wraper22.
                iTween.MoveTo(GameObject.Find("seedPacket"), iTween.Hash("x", 5.8f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket2"), iTween.Hash("x", 3.63f, "y", 1.25f, "time", 1f,
                    "easetype", iTween.EaseType.linear, "islocal", true));
                // The sezer returns to x -3.39 with a new Drag, so the player can drag it to the
                // next wrapper.
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -3.39f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").AddComponent<Drag>();
            }
            else
            {
                // Fertilizer step for the first hole: seedPacket, now showing the fertilizer-bag
                // sprite, is tipped at the same spot the first seed packet used.
                iTween.MoveTo(GameObject.Find("seedPacket"),
                    iTween.Hash("x", 4.77f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                // fert holds "done" when this pass follows the third seed step, and the two
                // fertilizer sprites for hole 1 then grow to a y scale of 1 over 3 seconds.
                if (fert == "done")
                {
                    iTween.ScaleTo(GameObject.Find("fertilizer11"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                    iTween.ScaleTo(GameObject.Find("fertilizer21"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }

                yield return new WaitForSeconds(2f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                seedingSound.Stop();
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                // The bag returns to x 3.63 and its own button is re-enabled, because the next
                // fertilizer step uses the same packet and needs no wrapper cut.
                iTween.MoveTo(GameObject.Find("seedPacket"), iTween.Hash("x", 3.63f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = true;
            }

            yield break;
        }

        if (iteration == 2)
        {
            iteration += 1;
            if (flag == false)
            {
                // Same sequence as step 1, for seedPacket2 at x 2.25; afterwards seedPacket3 takes
                // the ready spot and waits for the cut of wraper33.
                iTween.MoveTo(GameObject.Find("seedPacket2"),
                    iTween.Hash("x", 2.25f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket2"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle2").GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(2f);
                seedingSound.Stop();
                GameObject.Find("seed_particle2").GetComponent<ParticleSystem>().Stop();
                iTween.RotateTo(GameObject.Find("seedPacket2"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket2"), iTween.Hash("x", 5.8f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket3"), iTween.Hash("x", 3.63f, "y", 1.25f, "time", 1f,
                    "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -3.39f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("sezer").AddComponent<Drag>();
            }
            else
            {
                // Fertilizer step for hole 2 uses seedPacket at x 2.25 and the same seed_particle
                // object as hole 1, and grows fertilizer12 and fertilizer22.
                iTween.MoveTo(GameObject.Find("seedPacket"),
                    iTween.Hash("x", 2.25f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                if (fert == "done")
                {
                    iTween.ScaleTo(GameObject.Find("fertilizer12"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                    iTween.ScaleTo(GameObject.Find("fertilizer22"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }

                yield return new WaitForSeconds(2f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                seedingSound.Stop();
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket"), iTween.Hash("x", 3.63f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                GameObject.Find("seedPacket").GetComponent<tk2dButton>().enabled = true;
            }

            yield break;
        }

        // iteration is not changed inside step 3; the lines after the if blocks set it to 1 for
        // the fertilizer pass.
        if (iteration == 3)
        {
            if (flag == false)
            {
                // The last seed packet is tipped at x -0.57 and then parked at x 5.8 with the
                // others.
                iTween.MoveTo(GameObject.Find("seedPacket3"),
                    iTween.Hash("x", -0.57f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket3"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle3").GetComponent<ParticleSystem>().Play();
                yield return new WaitForSeconds(2f);
                seedingSound.Stop();
                GameObject.Find("seed_particle3").GetComponent<ParticleSystem>().Stop();
                iTween.RotateTo(GameObject.Find("seedPacket3"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket3"), iTween.Hash("x", 5.8f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                // seedPacket is already parked; copying the sprite of fertilizerbag1 turns it into
                // the fertilizer bag. wraper1 is then shown and given its collider, so the next
                // sezer cut re-enables seedPacket.
                GameObject.Find("seedPacket").GetComponent<SpriteRenderer>().sprite =
                    GameObject.Find("fertilizerbag1").GetComponent<SpriteRenderer>().sprite;
                fert = "done";
                GameObject.Find("wraper1").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("wraper1").GetComponent<BoxCollider>().enabled = true;
                // value is 4 here on the third call after stopMovement (1 plus three increments),
                // so the bag slides in to x 3.63 and the sezer comes back with Drag; at a larger
                // value neither one moves.
                if (value <= 4)
                {
                    iTween.MoveTo(GameObject.Find("seedPacket"), iTween.Hash("x", 3.63f, "time", 1f,
                        "easetype", iTween.EaseType.linear, "islocal", true));
                    iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -3.39f, "time", 1f, "easetype",
                        iTween.EaseType.linear, "islocal", true));
                    GameObject.Find("sezer").AddComponent<Drag>();
                }
            }
            else
            {
                // Fertilizer step for hole 3. The bag is then parked at x 5.8 and the mud closing
                // machine moves in to x 4.18; the packet button is not re-enabled, which ends the
                // seeding stage.
                iTween.MoveTo(GameObject.Find("seedPacket"),
                    iTween.Hash("x", -0.57f, "y", 0.39f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 42f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                yield return new WaitForSeconds(1f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Play();
                if (fert == "done")
                {
                    iTween.ScaleTo(GameObject.Find("fertilizer13"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                    iTween.ScaleTo(GameObject.Find("fertilizer23"),
                        iTween.Hash("y", 1f, "time", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }

                yield return new WaitForSeconds(2f);
                GameObject.Find("seed_particle").GetComponent<ParticleSystem>().Stop();
                seedingSound.Stop();
                yield return new WaitForSeconds(1f);
                iTween.RotateTo(GameObject.Find("seedPacket"),
                    iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("seedPacket"), iTween.Hash("x", 5.8f, "y", 1.25f, "time", 1f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
                iTween.MoveTo(GameObject.Find("mudClosingMachine"),
                    iTween.Hash("x", 4.18f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            }
        }

        // Reached after step 3 in either pass: iteration returns to 1, so the next call starts
        // again at the first hole, and flag true keeps addSeeds on the fertilizer pass.
        iteration = 1;
        flag = true;
    }

    /// <summary>
    /// Digs one hole per call, chosen by iteration. The three if blocks are checked in sequence,
    /// but iteration changes only inside the last block or at the end, so a call with 0, 1 or 2
    /// runs exactly one block.
    /// </summary>
    private IEnumerator startDigging()
    {
        diggingSound.Play();
        GameObject.Find("diggingMachine").GetComponent<tk2dButton>().enabled = false;
        // First hole: the pingPong tween swings the machine between its current x (4.18 after
        // stopMovement) and 3.32 until iTween.Stop ends the swing 5.5 seconds later (0.5 + 1 + 1 +
        // 1 + 2).
        if (iteration == 0)
        {
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", 3.32f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("digging_particle1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle11").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(1f);
            // The mud, the stones with the hole, and the second mud appear one second apart while
            // the particles run.
            GameObject.Find("mud11").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("stone11").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("stone21").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hole1").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("mud21").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            // iTween.Stop clears every tween on the machine, including the endless pingPong. The
            // machine is then straightened and moved to x 2.02, the start of the swing for the
            // second hole.
            iTween.Stop(GameObject.Find("diggingMachine"));
            iTween.RotateTo(GameObject.Find("diggingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("digging_particle1").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle11").GetComponent<ParticleSystem>().Stop();
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", 2.02f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            diggingSound.Stop();
            yield return new WaitForSeconds(1f);
            // The button returns only after the 1-second move, so the next dig starts from the new
            // spot.
            GameObject.Find("diggingMachine").GetComponent<tk2dButton>().enabled = true;
        }

        if (iteration == 1)
        {
            // Second hole: the machine swings between 2.02 and 0.91 and is then parked at -0.7 for
            // the third hole.
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", 0.91f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("digging_particle2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle22").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("mud12").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("stone12").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("stone22").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hole2").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("mud22").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            iTween.Stop(GameObject.Find("diggingMachine"));
            iTween.RotateTo(GameObject.Find("diggingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("digging_particle2").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle22").GetComponent<ParticleSystem>().Stop();
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", -0.7f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            diggingSound.Stop();
            yield return new WaitForSeconds(1f);
            GameObject.Find("diggingMachine").GetComponent<tk2dButton>().enabled = true;
        }

        if (iteration == 2)
        {
            // Third hole: the machine swings to -2 and then leaves to x 7.33, seedPacket slides to
            // x 3.63, and the sezer returns with Drag for the first wrapper cut. The digging
            // button is not re-enabled.
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", -2f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("digging_particle3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle33").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(1f);
            GameObject.Find("mud13").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("stone13").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("stone23").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("hole3").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("mud23").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            iTween.Stop(GameObject.Find("diggingMachine"));
            iTween.RotateTo(GameObject.Find("diggingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("diggingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("digging_particle3").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle33").GetComponent<ParticleSystem>().Stop();
            diggingSound.Stop();
            iTween.MoveTo(GameObject.Find("diggingMachine"), iTween.Hash("x", 7.33f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("seedPacket"),
                iTween.Hash("x", 3.63f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("sezer"), iTween.Hash("x", -3.39f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            GameObject.Find("sezer").AddComponent<Drag>();
            // Set to 0 so the increment below leaves iteration at 1, the value addSeeds reads as
            // its first step.
            iteration = 0;
        }

        // After hole 1 this yields 1 and after hole 2 it yields 2, which selects the next hole on
        // the following call.
        iteration += 1;
    }

    /// <summary>
    /// Fills one hole per call using closingIteration, with the same staging x values as
    /// startDigging and a 4.5-second swing (0.5 + 2 + 2), and shows closeMud1, closeMud2 or
    /// closeMud3.
    /// </summary>
    private IEnumerator closeDigging()
    {
        diggingSound.Play();
        GameObject.Find("mudClosingMachine").GetComponent<tk2dButton>().enabled = false;
        if (closingIteration == 0)
        {
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", 3.32f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("mud_particle1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle11").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("closeMud1").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            iTween.Stop(GameObject.Find("mudClosingMachine"));
            iTween.RotateTo(GameObject.Find("mudClosingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("mud_particle1").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle11").GetComponent<ParticleSystem>().Stop();
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", 2.02f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            diggingSound.Stop();
            GameObject.Find("mudClosingMachine").GetComponent<tk2dButton>().enabled = true;
        }

        if (closingIteration == 1)
        {
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", 0.91f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("mud_particle2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle22").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("closeMud2").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            iTween.Stop(GameObject.Find("mudClosingMachine"));
            iTween.RotateTo(GameObject.Find("mudClosingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("mud_particle2").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle22").GetComponent<ParticleSystem>().Stop();
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", -0.7f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            diggingSound.Stop();
            GameObject.Find("mudClosingMachine").GetComponent<tk2dButton>().enabled = true;
        }

        if (closingIteration == 2)
        {
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", -2f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = true;
            GameObject.Find("mud_particle3").GetComponent<ParticleSystem>().Play();
            GameObject.Find("digging_particle3").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("closeMud3").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            iTween.Stop(GameObject.Find("mudClosingMachine"));
            iTween.RotateTo(GameObject.Find("mudClosingMachine"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("mudClosingMachine").GetComponent<Animator>().enabled = false;
            GameObject.Find("mud_particle3").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("digging_particle3").GetComponent<ParticleSystem>().Stop();
            diggingSound.Stop();
            // After the third hole the machine leaves to x 7.33 and the water tank moves in to x
            // 3.89, the resting x it returns to after each pour.
            iTween.MoveTo(GameObject.Find("mudClosingMachine"), iTween.Hash("x", 7.33f, "time", 1f, "easetype",
                iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 3.89f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // Reset and then incremented, closingIteration ends at 1 rather than 0; stopMovement
            // sets it back to 0.
            closingIteration = 0;
        }

        closingIteration += 1;
    }

    /// <summary>
    /// Waters one hole per call through an else-if chain, so at most one branch runs.
    /// waterIteration is raised only inside the first two branches; after the third pour it stays 2
    /// and the button stays disabled.
    /// </summary>
    private IEnumerator waterTank()
    {
        wateringSound.Play();
        GameObject.Find("waterTank").GetComponent<tk2dButton>().enabled = false;
        if (waterIteration == 0)
        {
            // The pour positions are x 4.02, 1.5 and -1.2, each with the tank tilted to z 28.35.
            // waterParticles is the stream and water1 to water3 the effect at each hole, started
            // half a second after it.
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 4.02f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            waterIteration++;
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 28.35f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water1").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(3f);
            wateringSound.Stop();
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water1").GetComponent<ParticleSystem>().Stop();
            // After 4.5 seconds of pouring the tank is straightened and returned to x 3.89, and
            // its button is re-enabled a second later.
            iTween.Stop(GameObject.Find("waterTank"));
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 3.89f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("waterTank").GetComponent<tk2dButton>().enabled = true;
        }
        else if (waterIteration == 1)
        {
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 1.5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            waterIteration++;
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 28.35f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water2").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(3f);
            wateringSound.Stop();
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water2").GetComponent<ParticleSystem>().Stop();
            iTween.Stop(GameObject.Find("waterTank"));
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 3.89f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("waterTank").GetComponent<tk2dButton>().enabled = true;
        }
        else if (waterIteration == 2)
        {
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", -1.2f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 28.35f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water3").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(3f);
            wateringSound.Stop();
            GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Stop();
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("water3").GetComponent<ParticleSystem>().Stop();
            iTween.Stop(GameObject.Find("waterTank"));
            iTween.RotateTo(GameObject.Find("waterTank"),
                iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // Final pour: the tank leaves to x 8.57, and the rays and the sun are tweened by speed
            // rather than time, so iTween derives their durations from the distance to travel.
            iTween.MoveTo(GameObject.Find("waterTank"),
                iTween.Hash("x", 8.57f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("rays"),
                iTween.Hash("x", 1f, "y", 1f, "speed", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("sun"), iTween.Hash("y", 2.89f, "speed", 0.08f, "easetype", iTween.EaseType.linear, "islocal", true));
            // After the 13-second wait the four sprites ray1 to ray4 are shown.
            yield return new WaitForSeconds(13f);
            for (var i = 1; i <= 4; i++)
                GameObject.Find("ray" + i).GetComponent<SpriteRenderer>().enabled = true;
            // The three flowers grow to scale 1 by 1.3, flower2 at a slightly higher speed; 30
            // seconds later the insect spray moves in to x -4.07.
            iTween.ScaleTo(GameObject.Find("flower1"),
                iTween.Hash("x", 1f, "y", 1.3f, "speed", 0.06f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("flower2"),
                iTween.Hash("x", 1f, "y", 1.3f, "speed", 0.07f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("flower3"),
                iTween.Hash("x", 1f, "y", 1.3f, "speed", 0.06f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(30f);
            iTween.MoveTo(GameObject.Find("insectSpray"),
                iTween.Hash("x", -4.07f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // Shows the nine insects insect11 to insect33; the first digit comes from i and the
            // last from j, and each spray in insectSpray drops the three insects whose names end
            // in its row number.
            for (var j = 1; j <= 3; j++)
            for (var i = 1; i <= 3; i++)
                GameObject.Find("insect" + i + j).GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Sprays one insect row per call, chosen by sprayIteration; during the 2 seconds of particles
    /// the spray bobs on a y 0 pingPong tween.
    /// </summary>
    private IEnumerator insectSpray()
    {
        insectSpraySound.Play();
        GameObject.Find("insectSpray").GetComponent<tk2dButton>().enabled = false;
        if (sprayIteration == 0)
        {
            iTween.MoveTo(GameObject.Find("insectSpray"), iTween.Hash("y", 0f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            insectSpraySound.Stop();
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Stop();
            // The spray moves to the next row's spot (x -1.33, then 1.57) and its button returns a
            // second later; one second after that, the row's insects fall to y -1.75 over 2
            // seconds.
            iTween.MoveTo(GameObject.Find("insectSpray"), iTween.Hash("x", -1.33f, "y", 1.93f, "time", 1f,
                "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("insectSpray").GetComponent<tk2dButton>().enabled = true;
            yield return new WaitForSeconds(1f);
            // For the first row these are insect11, insect21 and insect31.
            for (var i = 1; i <= 3; i++)
                iTween.MoveTo(GameObject.Find("insect" + i + "1"), iTween.Hash("y", -1.75f, "time", 2f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
        }

        if (sprayIteration == 1)
        {
            iTween.MoveTo(GameObject.Find("insectSpray"), iTween.Hash("y", 0f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            insectSpraySound.Stop();
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Stop();
            iTween.MoveTo(GameObject.Find("insectSpray"),
                iTween.Hash("x", 1.57f, "y", 1.7f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("insectSpray").GetComponent<tk2dButton>().enabled = true;
            yield return new WaitForSeconds(1f);
            for (var i = 1; i <= 3; i++)
                iTween.MoveTo(GameObject.Find("insect" + i + "2"), iTween.Hash("y", -1.75f, "time", 2f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
        }

        if (sprayIteration == 2)
        {
            iTween.MoveTo(GameObject.Find("insectSpray"), iTween.Hash("y", 0f, "time", 1f, "easetype",
                iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(2f);
            insectSpraySound.Stop();
            GameObject.Find("spray_particle").GetComponent<ParticleSystem>().Stop();
            // Last row: the spray leaves to x -7.75 without re-enabling its button, the row-3
            // insects fall, and the flower basket and the cutting sezer move in.
            iTween.MoveTo(GameObject.Find("insectSpray"),
                iTween.Hash("x", -7.75f, "y", 1.93f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1f);
            for (var i = 1; i <= 3; i++)
                iTween.MoveTo(GameObject.Find("insect" + i + "3"), iTween.Hash("y", -1.75f, "time", 2f, "easetype",
                    iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("flowerBasket"),
                iTween.Hash("x", -2.58f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("cuttingFlowerSezer"),
                iTween.Hash("x", -3.6f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // Reset and then incremented, sprayIteration ends at 1.
            sprayIteration = 0;
        }

        // After the first two rows this turns 0 into 1 and 1 into 2, which selects the next row on
        // the following call.
        sprayIteration += 1;
    }

    private void Update()
    {
    }
}
