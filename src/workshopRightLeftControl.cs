/*
 * Makes a clicked 3D object act as a workshop button. Hovering tints it green and plays the click
 * sound once per entry; pressing tints it red, plays the select sound and forwards to the
 * workshopKontrol found on menuObject. isRight takes priority and calls RightClick; otherwise
 * isBuySelect starts SelectBuyHelicopter, and anything else calls LeftClick.
 */
using System.Collections;

[System.Serializable]
public class workshopRightLeftControl : UnityEngine.MonoBehaviour
{
    
    public UnityEngine.GameObject menuObject;
    
    private workshopKontrol rlControl;
    
    public bool isRight;
    
    public UnityEngine.AudioClip clickSoundClip;
    
    public UnityEngine.AudioClip selectSoundClip;
    
    public float SoundVolume;
    
    private UnityEngine.AudioSource selectSound;
    
    private UnityEngine.AudioSource clickSound;
    
    private bool isPlay;
    
    public bool isBuySelect;
    
    public workshopRightLeftControl()
    {
        this.isRight = true;
        this.SoundVolume = 1f;
    }
    
    public virtual void Awake()
    {
        // Both AudioSources are added at runtime on this GameObject and take their clip and
        // SoundVolume from the values set when Awake runs.
        this.clickSound = ((UnityEngine.AudioSource)(this.gameObject.AddComponent(typeof(UnityEngine.AudioSource))));
        this.clickSound.loop = false;
        this.clickSound.clip = this.clickSoundClip;
        this.clickSound.volume = this.SoundVolume;
        this.selectSound = ((UnityEngine.AudioSource)(this.gameObject.AddComponent(typeof(UnityEngine.AudioSource))));
        this.selectSound.loop = false;
        this.selectSound.clip = this.selectSoundClip;
        this.selectSound.volume = this.SoundVolume;
    }
    
    public virtual void Start()
    {
        // rlControl stays null until this runs, so clicks rely on Start having finished.
        this.rlControl = ((workshopKontrol)(this.menuObject.GetComponent(typeof(workshopKontrol))));
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void OnMouseEnter()
    {
        this.renderer.material.color = UnityEngine.Color.green;
        // isPlay keeps the hover sound from restarting until the pointer leaves or clicks.
        if ((false == this.isPlay))
        {
            this.clickSound.Play();
            this.isPlay = true;
        }
    }
    
    public virtual void OnMouseExit()
    {
        this.renderer.material.color = UnityEngine.Color.white;
        this.isPlay = false;
    }
    
    public virtual System.Collections.IEnumerator OnMouseDown()
    {
        this.renderer.material.color = UnityEngine.Color.red;
        this.selectSound.Play();
        this.isPlay = false;
        if (this.isRight)
        {
            this.rlControl.RightClick();
        }
        else
        {
            if (this.isBuySelect)
            {
                // The purchase coroutine runs on this component, so it stops if this button is
                // disabled or destroyed; this handler then waits for the select sound to finish.
                this.StartCoroutine(this.rlControl.SelectBuyHelicopter());
                yield return new UnityEngine.WaitForSeconds(this.selectSound.clip.length);
                yield break;
            }
            if ((false == this.isRight))
            {
                this.rlControl.LeftClick();
            }
        }
    }
    
    public virtual void Main()
    {
    }
}
