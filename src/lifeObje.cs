/// <summary>
/// Keeps this object only on levels listed in isLifeLevel. Awake and Start both look up the stored
/// "WarBolumSayisi" value (0 if missing) in that array and destroy the whole GameObject when it is
/// absent.
/// </summary>
[System.Serializable]
public class lifeObje : UnityEngine.MonoBehaviour
{
    
    /// <summary>
    /// Level numbers on which the object survives; an empty array destroys it on every level.
    /// </summary>
    public int[] isLifeLevel;
    
    public lifeObje()
    {
    }
    
    public virtual void Awake()
    {
        bool destroyWhen = true;
        int war = UnityEngine.PlayerPrefs.GetInt("WarBolumSayisi", 0);
        bool isLife = true;
        for (int i = 0; (i < UnityScript.Lang.Extensions.get_length(this.isLifeLevel)); i = (i + 1))
        {
            if ((this.isLifeLevel[i] == war))
            {
                isLife = false;
            }
        }
        // destroyWhen is always true, so this destroys when no entry matched, e.g. isLifeLevel
        // {2,5} with stored 3; stored 5 keeps it.
        if ((isLife == destroyWhen))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Start()
    {
        bool destroyWhen = true;
        int war = UnityEngine.PlayerPrefs.GetInt("WarBolumSayisi", 0);
        bool isLife = true;
        for (int i = 0; (i < UnityScript.Lang.Extensions.get_length(this.isLifeLevel)); i = (i + 1))
        {
            if ((this.isLifeLevel[i] == war))
            {
                isLife = false;
            }
        }
        if ((isLife == destroyWhen))
        {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
