/*
 * Fires the tank's enabled weapon launchers on a repeating timer, and also on a collision with an
 * object tagged character. Update alternates two countdowns, and either path only sets isShoot,
 * which the same Update then consumes.
 */
using UnityEngine;

public class mermiAtanTank : MonoBehaviour {
	public GameObject[] weapon;
	public bool isMiniRocket = true;
	public bool isRocket;
	public bool isNaparm;
	
	private GameObject[] helicopter;
	private bool noShoot;
	private bool isShoot;
	public float ShootTime = 5;
	public float DeltaShootTime = 10;
	private float timeDelta;
	private bool runTimer = true;

	

	public void Start () {
		timeDelta = ShootTime;
	}
	
	public void Update () {

		// Bu kisimda tankin zamanlamalarini halletmekteyim
		if (runTimer == true) {
			// With the defaults 5 and 10, the first shot comes after about 5 seconds. timeDelta
			// holds the other phase's reset value, so the phases then alternate 5 and 10 seconds.
			if (ShootTime <= 0) {
				ShootTime = timeDelta;
				timeDelta = DeltaShootTime;
				isShoot = true;
				runTimer = false;
			} else 
				ShootTime -= 1 * Time.deltaTime;
		} else {
			if (DeltaShootTime <= 0) {
				DeltaShootTime = timeDelta;
				timeDelta = ShootTime;
				runTimer = true;
			} else 
				DeltaShootTime -= 1 * Time.deltaTime;
		}

		// Bu kisimda Tankimizin attigi bombalari tirler
		if (isShoot == true) {
			// Each enabled flag fires its own slot, 0, 1 or 2.
			if (isMiniRocket == true) {
				isShoot = false;
				((WeaponLauncher) weapon[0].gameObject.GetComponent(typeof(WeaponLauncher))).Shoot();
			}
			
			if (isRocket == true) {
				isShoot = false;
				((WeaponLauncher) weapon[1].gameObject.GetComponent(typeof(WeaponLauncher))).Shoot();
			}
			
			if (isNaparm == true) {
				isShoot = false;
				((WeaponLauncher) weapon[2].gameObject.GetComponent(typeof(WeaponLauncher))).Shoot();
			}
			
		}
	}

	public void OnCollisionEnter(Collision col) { // eger carpisma varsa
		
		string s = col.gameObject.tag;
		Debug.LogError (string.Empty + s);

		if (s == "character")
			isShoot = true;


	}
}
