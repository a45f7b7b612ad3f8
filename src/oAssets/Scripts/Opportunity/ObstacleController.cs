using UnityEngine;

//fills the road ahead of the runner with obstacles, coins and items, one road block (10 rows of road data) at a time:
//CObstacleFactoryManager makes a block, then moves the spawn point on (UpdateSpawnPoint) and says it is done (SetWorkFinished)
public class ObstacleController : MonoBehaviour
{
    public float spawnDistance = 60f;   //how far ahead of the runner the road is filled
    public float blockLength = 10f;     //one block of road data, 1 m a row
    public float startDistance = 10f;   //where the first block of a run starts, ahead of the runner

    private float m_SpawnZ = float.MaxValue;    //nothing before the first run
    private bool m_Working;

    private static ObstacleController _instance;
    public static ObstacleController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ObstacleController)) as ObstacleController;
            }
            if (_instance == null)
            {
                _instance = new GameObject("ObstacleController").AddComponent<ObstacleController>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        CPlayer.Instance.OnBeforeRun += OnBeforeRun;
    }

    //a new run (its old road is back in the pool): the new one starts in front of the runner
    void OnBeforeRun()
    {
        m_SpawnZ = CPlayer.Instance.transform.position.z + startDistance;
        m_Working = false;
    }

    void Update()
    {
        CPlayer player = CPlayer.Instance;
        if (m_Working || player.stateEnum == CPlayerState.ENUMPLAYERSTATE.IDLE || m_SpawnZ - player.transform.position.z > spawnDistance)
        {
            return;
        }
        m_Working = true;
        //the road data has 8 rows across, 1 m apart, row i at x + i + 1: rows 0, 3, 6 are on the tracks
        Vector3 basePoint = new Vector3(Track.Instance.GetTrackX(0) - 1f, Track.Instance.transform.position.y, m_SpawnZ);
        CObstacleFactoryManager.instance.createRoadObstacle(basePoint, RunwayController.Instance.mp_RoadStyle);
    }

    public void UpdateSpawnPoint()
    {
        m_SpawnZ += blockLength;
    }

    public void SetWorkFinished()
    {
        m_Working = false;
    }
}
