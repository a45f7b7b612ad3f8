/*
 * Shows a task's description in the content label when initData receives its Vo_TaskN.
 */
using UnityEngine;

public class StartTaskItem : MonoBehaviour {
    public UILabel lb_jiangLi, lb_content;
    public UISprite sp_jiangLi;

    string jl = "+{0}";

    public void initData(Vo_TaskN vo)
    {
        lb_content.text = vo.t_des;
    }

    // Use this for initialization
    void Start()
    {

    }
}
