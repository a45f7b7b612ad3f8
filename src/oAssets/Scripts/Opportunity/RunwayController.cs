using System.Collections.Generic;
using UnityEngine;

//the road controller (CGame.m_RoadController): lays the road blocks (CRoadBlockManager) of the current scene's style
//(mp_RoadStyle, e.g. ST_1, from the road data) ahead of the runner and takes them away behind him; Run() lays the road
//anew from where the runner is and sets the obstacles on it going (ObstacleController)
public class RunwayController : MonoBehaviour
{
    public float m_BlockLength = 50f;
    public float m_ViewDistance = 150f;    //road laid ahead of the runner
    public float m_KeepBehind = 20f;       //road kept behind him

    private string m_RoadStyle;
    private bool m_Running;
    private float m_NextZ;
    private Queue<GameObject> m_Blocks = new Queue<GameObject>();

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
        // Every block of the last run goes first, so the road is laid anew from the runner rather
        // than continued.
        while (m_Blocks.Count > 0)
        {
            RemoveBlock(m_Blocks.Dequeue());
        }
        m_NextZ = CPlayer.Instance.transform.position.z - m_KeepBehind;
        m_Running = true;
        // Lays the road at once, before the obstacles are set going; with the defaults and the
        // runner at z 0, blocks go at -20, 30, 80 and 130.
        FixedUpdate();
        ObstacleController.Instance.enabled = true;
    }

    void FixedUpdate()
    {
        if (!m_Running)
        {
            return;
        }
        float z = CPlayer.Instance.transform.position.z;
        // Blocks are queued in the order laid, so the one nearest behind is at the front. A block
        // goes once its far end is more than m_KeepBehind behind the runner: with the runner at
        // 100, the block at 20 (ending at 70) goes.
        while (m_Blocks.Count > 0 && m_Blocks.Peek().transform.position.z + m_BlockLength < z - m_KeepBehind)
        {
            RemoveBlock(m_Blocks.Dequeue());
        }
        while (m_NextZ < z + m_ViewDistance)
        {
            // A null from CreateRoadBlock still yields a block, which LayBlock gives a ground
            // collider.
            GameObject block = CRoadBlockManager.instance.CreateRoadBlock(m_RoadStyle) ?? new GameObject("RoadBlock");
            LayBlock(block, m_NextZ);
            m_NextZ += m_BlockLength;
        }
    }

    //the block's surface is the road the runner stands on: as wide as the tracks, its top at the track's height
    void LayBlock(GameObject block, float z)
    {
        Track track = Track.Instance;
        BoxCollider ground = block.GetComponent<BoxCollider>();
        if (ground == null) ground = block.AddComponent<BoxCollider>();
        ground.isTrigger = false;
        ground.size = new Vector3(track.numberOfTracks * track.trackSpacing, 1f, m_BlockLength);
        // The box is one unit deep with its top at the block's origin. It runs from 0 to
        // m_BlockLength in z, so the origin is the block's near end.
        ground.center = new Vector3(0f, -0.5f, m_BlockLength * 0.5f);
        block.transform.position = new Vector3(track.transform.position.x, track.transform.position.y, z);
        m_Blocks.Enqueue(block);
    }

    void RemoveBlock(GameObject block)
    {
        CGOPool.instance.RecycleObj(block);
        if (block.activeSelf)
        {
            Destroy(block);
        }
    }
}
