/*
 * Plays the object's required AudioSource once when the component starts.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class startSoundDontAwake : MonoBehaviour {
	public void Start () {
		audio.Play();
	}	

	public void Update () {
	}
}
