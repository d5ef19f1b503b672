/*
 * Drives a clickable sound toggle. On wake, and again every physics step, it reads the stored
 * flag, refreshes the label and mutes or unmutes the AudioSources it has found. Hover and click
 * play short cues from two AudioSources that it adds to its own object. A click waits for the
 * select cue to finish before it flips and saves the flag. Because the flag is re-read each
 * FixedUpdate, a change written under the same key by anything else takes effect here on the next
 * step.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Sound on/off button. The choice is stored under "isSound" through PlayerPrefx, defaults to on,
/// and is applied to every AudioSource in the scene; the helicopter sounds are muted with the rest
/// but never unmuted here.
/// </summary>
[Serializable]
public class optionSoundSelection : MonoBehaviour
{
    
    private PlayerPrefx playerPrefX;
    
    private bool isSound = true;
    
    public TextMesh soundChoseText;
    
    public AudioClip clickSoundClip;
    
    public AudioClip selectSoundClip;
    
    public float SoundVolume = 1f;
    
    private AudioSource selectSound;
    private AudioSource clickSound;
    private bool isPlay;
    /// <summary>
    /// Snapshot of the scene's sources. Awake fills it before adding the two cue sources, so they
    /// join only once FixedUpdate re-scans; from then on they are muted along with everything else
    /// when sound is off.
    /// </summary>
    private AudioSource[] allAudioSources;
    public virtual void PauseAllAudio()
    {
        for (int i = 0; i < allAudioSources.Length; i++)
        {
            allAudioSources[i].mute = true;
        }
    }

    public virtual void StartAllAudio()
    {
        for (int i = 0; i < allAudioSources.Length; i++)
        {
            // Each clip is turned into a string by concatenating it with an empty string, then
            // compared against the listed names; a source whose string matches any of them keeps
            // its current mute state.
            if (RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "gazelle" && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "helicopter-landing-01"
                && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "uh-60" && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "mil mi"
                && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "apache_sound" && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "sea knight_sound"
                && RuntimeServices.op_Addition(allAudioSources[i].clip, string.Empty) != "cobra")
            {
                allAudioSources[i].mute = false;
            }
        }
    }

    public virtual void Awake()
    {
        allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as UnityEngine.AudioSource[];
        clickSound = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        clickSound.loop = false;
        clickSound.clip = clickSoundClip;
        clickSound.volume = SoundVolume;
        selectSound = gameObject.AddComponent(typeof(AudioSource)) as AudioSource;
        selectSound.loop = false;
        selectSound.clip = selectSoundClip;
        selectSound.volume = SoundVolume;
        isSound = PlayerPrefx.GetBool("isSound", true);
        if (isSound)
        {
            soundChoseText.text = "ON";
            StartAllAudio();
        }
        else
        {
            soundChoseText.text = "OFF";
            PauseAllAudio();
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        // Re-scanned every step so that sources created after Awake also follow the setting.
        allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as UnityEngine.AudioSource[];
        isSound = PlayerPrefx.GetBool("isSound", true);
        if (isSound)
        {
            soundChoseText.text = "ON";
            StartAllAudio();
        }
        else
        {
            soundChoseText.text = "OFF";
            PauseAllAudio();
        }
    }

    public virtual void OnMouseEnter()
    {
        renderer.material.color = Color.green;
        // isPlay stops the hover cue from restarting while the pointer stays on the button;
        // leaving the button and finishing a click both clear it.
        if (!isPlay)
        {
            clickSound.Play();
            isPlay = true;
        }
    }

    public virtual void OnMouseExit()
    {
        renderer.material.color = Color.white;
        isPlay = false;
    }

    public virtual System.Collections.IEnumerator OnMouseDown()
    {
        renderer.material.color = Color.red;
        selectSound.Play();
        // Waiting for the clip's length lets the select cue play out before a switch to off mutes
        // it; selectSoundClip must be assigned, or there is no clip here to measure.
        yield return new WaitForSeconds(selectSound.clip.length);
        if (isSound)
        {
            PlayerPrefx.SetBool("isSound", false);
            isSound = false;
        }
        else
        {
            PlayerPrefx.SetBool("isSound", true);
            isSound = true;
        }
        if (isSound)
        {
            soundChoseText.text = "ON";
            StartAllAudio();
        }
        else
        {
            soundChoseText.text = "OFF";
            PauseAllAudio();
        }
        isPlay = false;
    }
}
