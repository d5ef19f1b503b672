using UnityEngine;

public class EnemyAI : MonoBehaviour {
	public object distance;
	public Transform target;
	public float lookAtDistance = 150.0f;
	public float attackRange = 70.0f;
	public float moveSpeed = 5.0f;
	public float damping = 6.0f;
	public float dist;
	private bool isItAttacking = false;
	public GameObject gun;
	public bool isSoldier = false;
	public GameObject solderGameObject;

	private aienemy aienemyScript;
	private bool isLookAt;


	public void Update () {

		if(!target) // target tanimlanmamissa
			target = GameObject.FindWithTag("character").transform;    // bulup name tagli
		// Objenin target pozisyonunu buluyoruz
		dist = Vector3.Distance(target.position, transform.position);
		// Ondan sonra mesafe guvenligimiz ile object 1in yaninda bir scriptin var olup olmadigina bakiyoruz
		if (isSoldier && !aienemyScript) 
			aienemyScript = (aienemy)solderGameObject.gameObject.GetComponent(typeof(aienemy));

		// eger dies state alan eleman olmadiginin kontorlunu yapiyoruz
		if(!aienemyScript || !aienemyScript.isDying) {

		// su anki pozisyonumuz  lookAtdistance bizim bakmamiz ve shooting animasyonu girmesi icin 
		if(dist < lookAtDistance) {
			// Cleared every frame, so shooting flags are set only while within attackRange this
			// frame. With defaults, 70 to 150 means waiting and under 70 means shooting.
			isItAttacking = false;
			lookAt();
			isLookAt = true;
		}
		
		// bu adim isItAttacking false ise bekleme durumuna geciriyor
		if(dist < lookAtDistance)
		{
			if(!isItAttacking && aienemyScript)
			{
				aienemyScript.isWaiting = true;
				aienemyScript.isShoting = false;
			}
		}
		else
		{
			// isLookAt makes leaving the range clear the flags once, not every frame.
			if (isLookAt && aienemyScript) {
				isLookAt = false;
				isItAttacking = false;
				aienemyScript.isWaiting = false;
				aienemyScript.isShoting = false;
			}
		}

		// bu adim attackrange icinde ise attack methodunu cagiriyor
		if(dist < attackRange)
			attack();



		// bu adim ise isItAttack true ise ates ettiriyor
		if (isItAttacking && aienemyScript) {
			aienemyScript.isWaiting = false;
			aienemyScript.isShoting = true;
		}
		}
	}
	
	public void lookAt() {
		Vector3 vec1;
		Quaternion rotation1;
		if (isSoldier) {
			// The soldier's own height is kept, so it only turns sideways and does not tilt.
			vec1 = new Vector3(target.position.x, solderGameObject.gameObject.transform.position.y, target.position.z);
			rotation1 = Quaternion.LookRotation(vec1 - solderGameObject.gameObject.transform.position);
			solderGameObject.gameObject.transform.rotation = Quaternion.Slerp(solderGameObject.gameObject.transform.rotation, rotation1, Time.deltaTime * damping);
		}


		
		Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
		// Turns a share of the remaining angle each frame; damping 6 at 60 fps gives about a
		// tenth.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
		// bakiyor
	}
	
	public void attack() 
	{
		if(gun) 
			((WeaponLauncher)gun.gameObject.GetComponent(typeof(WeaponLauncher))).Shoot(); // dusmanin gunu shoot ettiriyoruz
		
		isItAttacking = true;
	}
}
