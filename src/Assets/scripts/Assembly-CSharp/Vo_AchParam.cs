using UnityEngine;

/// <summary>
/// OptIn serializes only members marked JsonProperty, and this class marks none.
/// </summary>
[Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptIn)]
public class Vo_AchParam : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
