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
        int i;
        for (i = 0; i < 21; i++)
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
        string[] parts = name.Split(new char[]{"_"[0]});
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
