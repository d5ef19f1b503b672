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
    private bool ishareket = true;
    public virtual void Start()
    {
        timeLeft = timeDelay;
    }

    public virtual void Update()
    {
        if (!(timeLeft <= 0))
        {
            timeLeft -= 1 * Time.deltaTime;
        }
        else
        {
            if (ishareket)
            {
                ishareket = false;
            }
            else
            {
                ishareket = true;
            }
            timeLeft = timeDelay;
        }
        Vector3 donusX = default(Vector3);
        Vector3 donusY = default(Vector3);
        if (isX)
        {
            donusX = new Vector3(1, 0, 0);
            donusY = new Vector3(-1, 0, 0);
        }
        else
        {
            if (isY)
            {
                donusX = new Vector3(0, 1, 0);
                donusY = new Vector3(0, -1, 0);
            }
            else
            {
                if (isZ)
                {
                    donusX = new Vector3(0, 0, 1);
                    donusY = new Vector3(0, 0, -1);
                }
            }
        }
        if (ishareket)
        {
            // speed is in degrees per second. For example, speed 5 with timeDelay 5 swings 25
            // degrees each way.
            transform.Rotate(donusX * speed * Time.deltaTime);
        }
        else
        {
            transform.Rotate(donusY * speed * Time.deltaTime);
        }
    }
}
