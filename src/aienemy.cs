using UnityEngine;

// The soldier's state: EnemyAI sets waiting and shooting, and leaves a dying soldier as it is.
public class aienemy : MonoBehaviour {
	public bool isDying;
	public bool isWaiting;
	public bool isShoting;
}
