using UnityEngine;
using System.Timers;

public class FX_DestroyObject : MonoBehaviour {
 
    public float DestroyTime;

    // Use this for initialization
    void Start()
    {
        // DestroyTime is in seconds from Start. A value of 0 removes the object at the end of the
        // current frame.
        Destroy(this.gameObject,DestroyTime);
    }
 
    // Update is called once per frame
    void Update()
    {
 
    }
}
