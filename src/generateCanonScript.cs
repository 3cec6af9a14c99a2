/*
 * Spawns a "targetarrow" prefab from Resources at this object's position and rotation, once at
 * start and then every 70 frames, and destroys each copy after 3.3 seconds.
 */
using UnityEngine;

public class generateCanonScript : MonoBehaviour
{

    int counter;

    void Start()
    {
        generateCanon();
    }

    void Update()
    {
        counter ++;
        if(counter >= 70){
            generateCanon();
            counter = 0;
        }
    }

    GameObject generateCanon()
    {
        GameObject target = Instantiate(Resources.Load("targetarrow")) as GameObject;
        target.transform.position = transform.position;
        target.transform.rotation = transform.rotation;
        Destroy(target, 3.3f);
        return target;
    }

}
