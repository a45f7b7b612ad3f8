using UnityEngine;

public abstract class Version_OSCB:MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void getVersion(string data)
    {
        // Null or empty data is ignored, and getVer is then not called.
        if (!string.IsNullOrEmpty(data))
        {
            Vo_Version vo = JsonTooles.read<Vo_Version>(data);
            getVer(vo);
        }
    }

    public abstract void getVer(Vo_Version vo);
}
