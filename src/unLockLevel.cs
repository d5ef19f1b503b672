/*
 * Removes this object at start when the level number in its name is marked connected. The name is
 * split on underscores and the third part is parsed, so "x_y_4" reads level 4, index 3, and is
 * destroyed; only levels 1 and 4 are marked.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class unLockLevel : MonoBehaviour
{
    
    public int[] isConnect;

    public virtual void Start()
    {
        isConnect = new int[21];
        for (int i = 0; i < isConnect.Length; i++)
        {
            if (i == 0 || i == 3)
            {
                isConnect[i] = 1;
            }
            else
            {
                isConnect[i] = 0;
            }
        }
        string name = gameObject.name;
        string[] parts = name.Split('_');
        int levelNumber = UnityBuiltins.parseInt(parts[2]);
        if (isConnect[levelNumber - 1] == 1)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Update()
    {
    }
}
