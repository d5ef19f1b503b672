/*
 * Runs a helicopter workshop where the player steps through the helicopter prefabs, sees one
 * preview clone with its stats, and either buys it with gold or selects it for play.
 * selectedHelicopterCount is 1-based and is shared by the click handlers, SetHelicopter and
 * SelectBuyHelicopter, which subtract one to index the parallel arrays helicopter, helicopterName,
 * helicopterHealth, helicopterArmor, helicopterPrice and helicopterSpeed. Ownership, gold and the
 * chosen helicopter persist in PlayerPrefs, ownership as a bool array through PlayerPrefx. Start
 * must run before any click, since it loads buySelectHelicopter and shows the first preview.
 */
using System.Collections;

[System.Serializable]
public class workshopKontrol : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.Camera _camera;
    
    public UnityEngine.Camera menuCamera;
    
    public UnityEngine.GameObject[] helicopter;
    
    public UnityEngine.GameObject sethelicopterStartPoint;
    
    public string[] helicopterName;
    
    public string[] helicopterHealth;
    
    public string[] helicopterArmor;
    
    public string[] helicopterPrice;
    
    public string[] helicopterSpeed;
    
    /// <summary>
    /// Text slots: 0 to 4 show name, health, armor, price and speed, 5 the position such as 2/4, 6
    /// the BUY or SELECT label, 7 the not-enough-gold message and 8 the purchase message.
    /// </summary>
    public UnityEngine.TextMesh[] helicopterDesc;
    
    public int selectedHelicopterCount;
    
    /// <summary>
    /// Preview clone currently on screen; replaced on each SetHelicopter call.
    /// </summary>
    private UnityEngine.GameObject killingGameObject;
    
    /// <summary>
    /// Owned flag per helicopter, same length and order as helicopter.
    /// </summary>
    private bool[] buySelectHelicopter;
    
    private PlayerPrefx playerPrefX;
    
    private int goldCount;
    
    public workshopKontrol()
    {
        this.selectedHelicopterCount = 1;
    }
    
    public virtual void Start()
    {
        this.selectedHelicopterCount = UnityEngine.PlayerPrefs.GetInt("selectedHelicopterCount", 1);
        this.buySelectHelicopter = PlayerPrefx.GetBoolArray("buySelectHelicopter", false, UnityScript.Lang.Extensions.get_length(this.helicopter));
        // A stored array of another length is discarded: with 3 stored flags and 4 helicopters,
        // ownership resets to {true,false,false,false}. Either branch leaves the first helicopter
        // owned.
        if ((UnityScript.Lang.Extensions.get_length(this.buySelectHelicopter) == UnityScript.Lang.Extensions.get_length(this.helicopter)))
        {
            if ((false == this.buySelectHelicopter[0]))
            {
                this.buySelectHelicopter[0] = true;
                PlayerPrefx.SetBoolArray("buySelectHelicopter", this.buySelectHelicopter);
            }
        }
        else
        {
            bool[] resetArray = new bool[UnityScript.Lang.Extensions.get_length(this.helicopter)];
            for (int i = 0; (i < UnityScript.Lang.Extensions.get_length(this.helicopter)); i = (i + 1))
            {
                resetArray[i] = false;
            }
            resetArray[0] = true;
            PlayerPrefx.SetBoolArray("buySelectHelicopter", resetArray);
            this.buySelectHelicopter = resetArray;
        }
        this.SetHelicopter(this.selectedHelicopterCount);
    }
    
    public virtual void RightClick()
    {
        // Stops at the last helicopter; with 4 helicopters a count of 4 stays 4.
        if ((this.selectedHelicopterCount < UnityScript.Lang.Extensions.get_length(this.helicopter)))
        {
            this.selectedHelicopterCount = (this.selectedHelicopterCount + 1);
            this.SetHelicopter(this.selectedHelicopterCount);
        }
    }
    
    public virtual void LeftClick()
    {
        if ((this.selectedHelicopterCount > 1))
        {
            this.selectedHelicopterCount = (this.selectedHelicopterCount - 1);
            this.SetHelicopter(this.selectedHelicopterCount);
        }
    }
    
    public virtual System.Collections.IEnumerator SelectBuyHelicopter()
    {
        // A missing key reads as 0 gold. The price comes from the display string, so it must parse
        // as an integer.
        this.goldCount = UnityEngine.PlayerPrefs.GetInt("goldCount");
        int helikopterFiyat = int.Parse(this.helicopterPrice[(this.selectedHelicopterCount - 1)]);
        // Owned: remember the choice, wait one second, then switch from the workshop camera to the
        // menu camera.
        if (this.buySelectHelicopter[(this.selectedHelicopterCount - 1)])
        {
            UnityEngine.PlayerPrefs.SetInt("selectedHelicopterCount", this.selectedHelicopterCount);
            yield return new UnityEngine.WaitForSeconds(1f);
            this._camera.active = false;
            this.menuCamera.active = true;
        }
        else
        {
            // Purchase: gold 500 and price 300 leave 200. The flag, gold and selection are saved
            // together, the success message shows for two seconds and the label becomes SELECT
            // without leaving the workshop.
            if ((helikopterFiyat <= this.goldCount))
            {
                int kalanpara = (this.goldCount - helikopterFiyat);
                this.buySelectHelicopter[(this.selectedHelicopterCount - 1)] = true;
                UnityEngine.PlayerPrefs.SetInt("goldCount", kalanpara);
                PlayerPrefx.SetBoolArray("buySelectHelicopter", this.buySelectHelicopter);
                UnityEngine.PlayerPrefs.SetInt("selectedHelicopterCount", this.selectedHelicopterCount);
                this.helicopterDesc[8].active = true;
                yield return new UnityEngine.WaitForSeconds(2f);
                this.helicopterDesc[8].active = false;
                this.helicopterDesc[6].text = "SELECT";
                yield break;
            }
            // Too little gold: show the message for two seconds and change nothing.
            this.helicopterDesc[7].active = true;
            yield return new UnityEngine.WaitForSeconds(2f);
            this.helicopterDesc[7].active = false;
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void SetHelicopter(int itemcount)
    {
        itemcount = (itemcount - 1);
        if (this.killingGameObject)
        {
            UnityEngine.Object.Destroy(this.killingGameObject);
        }
        UnityEngine.Vector3 vec = new UnityEngine.Vector3(0f, 0f, 0f);
        // TransformPoint of the zero vector gives the start point's world position.
        vec = this.sethelicopterStartPoint.transform.TransformPoint(vec);
        // Scale is set on the source prefab before cloning so the preview appears at unit scale.
        this.helicopter[itemcount].transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        this.killingGameObject = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(this.helicopter[itemcount], vec, this.sethelicopterStartPoint.transform.rotation)));
        if (this.buySelectHelicopter[itemcount])
        {
            this.helicopterDesc[6].text = "SELECT";
        }
        else
        {
            this.helicopterDesc[6].text = "BUY";
        }
        this.helicopterDesc[0].text = this.helicopterName[itemcount];
        this.helicopterDesc[1].text = this.helicopterHealth[itemcount];
        this.helicopterDesc[2].text = this.helicopterArmor[itemcount];
        this.helicopterDesc[3].text = this.helicopterPrice[itemcount];
        this.helicopterDesc[4].text = this.helicopterSpeed[itemcount];
        // Shows the 1-based position, e.g. index 1 of 4 helicopters gives 2/4.
        this.helicopterDesc[5].text = ((itemcount + 1) + "/" + UnityScript.Lang.Extensions.get_length(this.helicopter));
    }
    
    public virtual void Main()
    {
    }
}
