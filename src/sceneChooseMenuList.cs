/*
 * Runs a level-picker page for one game mode named by SelectGameName. It loads the remembered
 * level and the per-level unlock flags from preferences, then shows that level's description
 * lines, picture, a current/total counter and a lock overlay. Left and right clicks step the
 * 1-based level between 1 and totalGameCount and redraw through populateMenu. StartClick writes
 * the chosen level's timing and target values into preferences and records which scene to open,
 * with fade times, as a request for something else to act on.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class sceneChooseMenuList : MonoBehaviour
{
    
    public int totalGameCount = 10;
    
    public string SelectGameName;
    
    public TextMesh[] descItem;
    
    public string[] desc;
    
    public GameObject gameImage;
    
    public Sprite[] gameImageMaterial;
    
    private SpriteRenderer gameImageRender;
    
    public TextMesh _gameName;
    
    public Camera menuCamera;
    
    public Camera myCamera;
    
    public TextMesh gameCount;
    
    public GameObject blockGameObject;
    
    private int startGameCount;
    
    /// <summary>
    /// True means the level is open: populateMenu shows blockGameObject only for false entries.
    /// </summary>
    private bool[] blockedLevel;
    
    public int[] itemSec;
    
    public int[] bolumTotalCheckCount;
    
    public int[] bolumZaman;
    
    private PlayerPrefx playerPrefX;
    
    public bool isAlph = true;
    
    public bool isDag;
    public virtual void Awake()
    {
        // The stored level is 1-based and keyed per mode, e.g. "War" reads "WarstartCount";
        // nothing in this class writes it back.
        startGameCount = UnityEngine.PlayerPrefs.GetInt(RuntimeServices.op_Addition(SelectGameName, "startCount"), 1);
        blockedLevel = PlayerPrefx.GetBoolArray(RuntimeServices.op_Addition(SelectGameName, "blockedLevel"), false, totalGameCount);
        // A stored array whose length differs from totalGameCount is discarded and replaced with
        // all levels locked except the first, so changing the level count resets progress for this
        // mode.
        if (blockedLevel.Length == totalGameCount)
        {
            // The first level is forced open and the repaired array is saved.
            if (!blockedLevel[0])
            {
                blockedLevel[0] = true;
                PlayerPrefx.SetBoolArray(RuntimeServices.op_Addition(SelectGameName, "blockedLevel"), blockedLevel);
            }
        }
        else
        {
            bool[] newBlock = new bool[totalGameCount];
            for (int i = 0; i < totalGameCount; i++)
            {
                newBlock[i] = false;
            }
            newBlock[0] = true;
            PlayerPrefx.SetBoolArray(RuntimeServices.op_Addition(SelectGameName, "blockedLevel"), newBlock);
            blockedLevel = newBlock;
        }
        UnityEngine.Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SelectGameName, " : blocklvl length : "), blockedLevel.Length), "durum : "), startGameCount));
        gameImageRender = gameImage.GetComponent(typeof(SpriteRenderer)) as UnityEngine.SpriteRenderer;
        populateMenu(startGameCount);
    }

    public virtual void Start()
    {
        _gameName.text = SelectGameName;
    }

    public virtual void Update()
    {
    }

    public virtual void RightClick()
    {
        UnityEngine.Debug.LogError("Right click");
        if (startGameCount < totalGameCount)
        {
            startGameCount++;
            populateMenu(startGameCount);
        }
    }

    public virtual void LeftClick()
    {
        UnityEngine.Debug.LogError("Left click");
        if (startGameCount > 1)
        {
            startGameCount--;
            populateMenu(startGameCount);
        }
    }

    public virtual void MenuClick()
    {
        myCamera.active = false;
        menuCamera.active = true;
    }

    public virtual void StartClick()
    {
        if (SelectGameName == "Simulate")
        {
            if (itemSec.Length != 0)
            {
                // Values of 5 or more are passed on as 0.
                if (itemSec[startGameCount - 1] < 5)
                {
                    UnityEngine.PlayerPrefs.SetInt("passItemCount", itemSec[startGameCount - 1]);
                }
                else
                {
                    UnityEngine.PlayerPrefs.SetInt("passItemCount", 0);
                }
            }
            // The arrays are indexed from 0, so level 3 reads entry 2; bolumZaman and
            // bolumTotalCheckCount need at least totalGameCount entries.
            UnityEngine.PlayerPrefs.SetInt("bolumSureSim", bolumZaman[startGameCount - 1]);
            UnityEngine.PlayerPrefs.SetInt("bolumPassItem", bolumTotalCheckCount[startGameCount - 1]);
            UnityEngine.PlayerPrefs.SetInt("simulateBolumSayisi", startGameCount - 1);
            // Simulate and Battle request scene 1 of their mode ("Simulate_1", "Battle_1") and War
            // requests "War_2", each passing 3 as fade-in and 1 as fade-out.
            ChangeLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SelectGameName, "_"), 1), 3f, 1f);
        }
        if (SelectGameName == "War")
        {
            UnityEngine.PlayerPrefs.SetInt("bolumSureSim", bolumZaman[startGameCount - 1]);
            UnityEngine.PlayerPrefs.SetInt("bolumPassItem", bolumTotalCheckCount[startGameCount - 1]);
            UnityEngine.PlayerPrefs.SetInt("WarBolumSayisi", startGameCount - 1);
            ChangeLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SelectGameName, "_"), 2), 3f, 1f);
        }
        if (SelectGameName == "Battle")
        {
            UnityEngine.PlayerPrefs.SetInt("bolumSureSim", bolumZaman[startGameCount - 1]);
            UnityEngine.PlayerPrefs.SetInt("bolumPassItem", bolumTotalCheckCount[startGameCount - 1]);
            // Battle writes its level under both the War and the Battle keys.
            UnityEngine.PlayerPrefs.SetInt("WarBolumSayisi", startGameCount - 1);
            UnityEngine.PlayerPrefs.SetInt("BattleBolumSayisi", startGameCount - 1);
            ChangeLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SelectGameName, "_"), 1), 3f, 1f);
        }
        UnityEngine.Debug.LogError(RuntimeServices.op_Addition("Gönderilen level sayısı : ", startGameCount - 1));
    }

    /// <summary>
    /// Only stores the request, namely the name, both fade values and chooseLevel set to 1; no
    /// scene is loaded here.
    /// </summary>
    public virtual void ChangeLevel(string lvlName, float fi, float fo)
    {
        UnityEngine.PlayerPrefs.SetString("chooseLevelName", lvlName);
        UnityEngine.PlayerPrefs.SetFloat("chooseLevelFO", fo);
        UnityEngine.PlayerPrefs.SetFloat("chooseLevelFI", fi);
        UnityEngine.PlayerPrefs.SetInt("chooseLevel", 1);
    }

    public virtual void populateMenu(int itemcount)
    {
        // Converts the 1-based level to an index and clamps it below at 0; there is no upper
        // clamp, so desc and gameImageMaterial need an entry for every level.
        itemcount--;
        if (itemcount < 0)
        {
            itemcount = 0;
        }
        // Shows e.g. "3/10" from the current level and the total.
        gameCount.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(startGameCount, "/"), totalGameCount);
        // Each description is one string split on semicolons into lines, and it may not have more
        // pieces than there are descItem fields.
        string[] item = desc[itemcount].Split(';');
        UnityEngine.Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("blocklevel - ", startGameCount - 1), " : "), blockedLevel[startGameCount - 1]), " <-> "), itemcount));
        if (!blockedLevel[itemcount])
        {
            blockGameObject.active = true;
        }
        else
        {
            blockGameObject.active = false;
        }
        // All fields are blanked first so that a shorter description leaves no text over from the
        // previous level.
        for (int i = 0; i < descItem.Length; i++)
        {
            descItem[i].text = string.Empty;
        }
        for (int i = 0; i < item.Length; i++)
        {
            descItem[i].text = item[i];
        }
        gameImageRender.sprite = gameImageMaterial[itemcount];
    }
}
