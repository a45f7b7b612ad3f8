/*
 * Holds one character model under m_Container. SetModel destroys the previous model, switches
 * between two shadow objects based on the id, and loads the new model from CModelManager. It then
 * scales the model and moves it to layer 8. A failure while loading is caught and logged with the
 * id. The other methods rotate, spin, reposition or enable touch on whatever model is present.
 */
using UnityEngine;

public class CRoleModelWindow : MonoBehaviour
{
    public GameObject m_Container;
    public GameObject m_CurtModel;
    public GameObject m_Shadow1;
    public GameObject m_Shadow2;
    
    public void SetPost(float x, float y)
    {
        SetPost(x, y, 0.4f, 0.32f);
    }
    public void SetPost(float x, float y, float w, float h)
    {
    }
    public void SetRotation(float x, float y, float z)
    {
        // Takes the first CModel found on this object or its children; one must exist.
        CModel _modelView = base.gameObject.GetComponentInChildren<CModel>();
        _modelView.gameObject.transform.Rotate(x, y, z);
    }

    /// <summary>
    /// 自动旋转
    /// </summary>
    public void Ani_AutoRotation(Vector3 r)
    {
        // Only the container's first child spins. Each call adds another Spin component to it.
        if (m_Container.transform.GetChildCount() > 0)
        {
            Transform _model = m_Container.transform.GetChild(0);
            Spin _spin = _model.gameObject.AddComponent<Spin>();
            _spin.rotationsPerSecond = r;
        }
    }


    public void SetModel(string mod_Id, bool noFx, Vector3 localScale)
    {
        if (null != m_CurtModel)
        {
            // Unity removes the old object at the end of the frame, not immediately.
            GameObject.DestroyObject(m_CurtModel);
        }
        ControlShadow(mod_Id);
        try
        {
            m_CurtModel = CModelManager.instance.GetModel(mod_Id, m_Container, noFx).gameObject;
            m_CurtModel.transform.localScale = localScale;

            NGUITools.SetLayer(m_CurtModel, 8);
        }
        catch (System.Exception)
        {
            Logcat.LogError("[mod miss]" + "modeID = " + mod_Id);
        }


    }
    public void ControlShadow(string mod_ID)
    {
        // Ids containing "R_" show m_Shadow1 and all others show m_Shadow2. This runs before the
        // load, so the shadow changes even if loading fails.
        bool _rabbitF = mod_ID.Contains("R_");
        m_Shadow1.SetActive(_rabbitF);
        m_Shadow2.SetActive(!_rabbitF);
    }

    public GameObject SetModel(string mod_Id)
    {
        SetModel(mod_Id, false, Vector3.one);
        return m_CurtModel;
    }

    public void spin(Vector3 r)
    {
        Ani_AutoRotation(r);
    }

    /// <summary>
    /// 打开模型的触摸碰撞体：之后可拖动旋转角色（CModel）
    /// </summary>
    public void OpenTouchCollider4Role()
    {
        CModel _modelView = base.gameObject.GetComponentInChildren<CModel>();
        // The collider is enabled only when both the model and its BoxCollider exist.
        if (null != _modelView && null != _modelView.GetComponent<BoxCollider>())
        {
            _modelView.GetComponent<BoxCollider>().enabled = true;
        }
    }

    public void newPost()
    {
        // Moves every Beh_ToPos in the children straight to its m_to end position.
        Beh_ToPos[] _FlyComponent = GetComponentsInChildren<Beh_ToPos>();
        foreach (Beh_ToPos item in _FlyComponent)
        {
            item.gameObject.transform.localPosition = item.m_to;
        }

    }
}
