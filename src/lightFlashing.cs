using UnityEngine;

public class lightFlashing : MonoBehaviour {
	private Light light_;
	public float timeDelay = 5; // bu degiskeni degistirerek yanip sonme uzerinde daha etkili olabiliriz.

	public float timeLeft;

	public void Start () {
		timeLeft = timeDelay;
		light_ = (Light) gameObject.GetComponent(typeof(Light)); // aktif isigimizi buluyoruz
	}
	
	public void Update () {

		// Each timeout flips the light, so a full on-off cycle takes twice timeDelay, 10 seconds
		// by default.
		if (timeLeft <= 0) {
			if (light_.enabled) // eger acik ise
				light_.enabled = false; // enable false et
			else
				light_.enabled = true; // enable true et

			timeLeft = timeDelay;
		} else
			timeLeft -= 1 * Time.deltaTime;
		
	}
}
