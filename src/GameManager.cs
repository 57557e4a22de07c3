/*
 * Lazily created singleton that holds game-wide state: flags, counters and selections that other
 * scripts read and write directly. It is a plain class rather than a component, so its values stay
 * in memory when scenes load.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager
{

    private static GameManager instance;
    private GameManager() { }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public string selection = "bouquet";
    /// <summary>
    /// Position of the dragged object at mouse-down; Drag puts the object back here on mouse-up.
    /// </summary>
    public Vector3 is_old_position;
    public bool benchFlag = false;
    public bool swingFlag = false;
    public bool tableFlag = false;
    public bool stairFlag = false;
    public bool chairFlag = false;
    public int benchLeftBoltsCount = 0;
    public int stairsLeftBoltsCount = 0;
    public int lastCount = 0;
    public int myCount = 0;
    public bool scannerFlag = false;
    public bool detectingFlag = false;
    public int itemsCount = 0;

    public int bouquetCount = 0;
    public int clipperCount = 0;
    public bool clipperFlag = false;
    public int flowerCount = 0;
    public int selectionCount = 0;
    public int[] flowerSelection;
    public List<GameObject> flowersList;
    public int cleanLeafsCount = 0;
    public int count = 0;
    public int cuttedFlowerCount = 0;
    public int sezerCount = 0;

    public int loadedCount = 0;
  
}
