using UnityEngine;
using System.Collections;

public class flashLightWink : MonoBehaviour {
	private Light light_;
	public float timeDelay = 3; // bu degiskeni degistirerek yanip sonme uzerinde daha etkili olabiliriz.
	public float flashLight =  0.25f;

	public float timeLeft;

	public void Start () {
		timeLeft = timeDelay;
		light_ = (Light) gameObject.GetComponent(typeof(Light)); // aktif isigimizi buluyoruz
		light_.enabled = false;						// onun enable false ediyoruz
	}

	public IEnumerator Sondur() { // sondurmek-> method ismi
		light_.enabled = true;
		yield return new WaitForSeconds(flashLight);
		light_.enabled = false;
	}

	public void Update () {

		// Every timeDelay seconds the light is lit for flashLight seconds; with 3 and 0.25 it
		// glows a quarter second every three seconds.
		if (timeLeft <= 0) {
			StartCoroutine(Sondur());
			timeLeft = timeDelay;
		} else
			timeLeft -= 1 * Time.deltaTime;
		
	}
}
