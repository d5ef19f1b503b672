/*
 * Rocks the object back and forth about one local axis, turning at speed degrees per second and
 * reversing every timeDelay seconds; with the defaults (speed 5, delay 5) each swing covers about
 * 25 degrees.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class rotateMenuButton : MonoBehaviour
{
    public bool isX;
    
    public bool isY = true;
    
    public bool isZ;
    
    public float timeDelay = 5f;
    public float timeLeft;
    public int speed = 5;
    private bool isForward = true;
    public virtual void Start()
    {
        timeLeft = timeDelay;
    }

    public virtual void Update()
    {
        if (!(timeLeft <= 0))
        {
            // Counts down in seconds; on reaching zero the direction flips and the timer restarts
            // from timeDelay.
            timeLeft -= 1 * Time.deltaTime;
        }
        else
        {
            if (isForward)
            {
                isForward = false;
            }
            else
            {
                isForward = true;
            }
            timeLeft = timeDelay;
        }
        Vector3 swingForward = default(Vector3);
        Vector3 swingBack = default(Vector3);
        // Only the first enabled flag counts, X before Y before Z; with none set, both vectors
        // stay zero and the object does not turn.
        if (isX)
        {
            swingForward = new Vector3(1, 0, 0);
            swingBack = new Vector3(-1, 0, 0);
        }
        else
        {
            if (isY)
            {
                swingForward = new Vector3(0, 1, 0);
                swingBack = new Vector3(0, -1, 0);
            }
            else
            {
                if (isZ)
                {
                    swingForward = new Vector3(0, 0, 1);
                    swingBack = new Vector3(0, 0, -1);
                }
            }
        }
        if (isForward)
        {
            transform.Rotate(swingForward * speed * Time.deltaTime);
        }
        else
        {
            transform.Rotate(swingBack * speed * Time.deltaTime);
        }
    }
}
