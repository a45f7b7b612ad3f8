using UnityEngine;

//the road controller (CGame.m_RoadController): the road under the runner, in the style of the current scene
//(mp_RoadStyle, e.g. ST_1, from the road data); Run() lays it, and the obstacles on it (ObstacleController), and it goes along with the runner
public class RunwayController : MonoBehaviour
{
    public BoxCollider m_Ground;    //the road surface, its top at the track's height
    public float m_Length = 400f;

    private string m_RoadStyle;
    private bool m_Running;

    public string mp_RoadStyle
    {
        get { return m_RoadStyle; }
        set { m_RoadStyle = value; }
    }

    private static RunwayController _instance;
    public static RunwayController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(RunwayController)) as RunwayController;
            }
            if (_instance == null)
            {
                _instance = new GameObject("RunwayController").AddComponent<RunwayController>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Run()
    {
        if (null == m_Ground)
        {
            m_Ground = new GameObject("Ground").AddComponent<BoxCollider>();
            m_Ground.transform.parent = transform;
        }
        m_Running = true;
        FixedUpdate();
        ObstacleController.Instance.enabled = true;
    }

    void FixedUpdate()
    {
        if (!m_Running)
        {
            return;
        }
        Track track = Track.Instance;
        m_Ground.size = new Vector3(track.numberOfTracks * track.trackSpacing, 1f, m_Length);
        m_Ground.transform.position = new Vector3(track.transform.position.x, track.transform.position.y - 0.5f, CPlayer.Instance.transform.position.z);
    }
}
