// Stand-in for a weapon asset's launcher, which can't be had here. Shoot launches a projectile
// GameObject from the launcher's position and rotation; with no physics here, it stays where it starts.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public void Shoot()
    {
        GameObject projectile = new GameObject("projectile");
        projectile.transform.position = transform.position;
        projectile.transform.rotation = transform.rotation;
    }
}
