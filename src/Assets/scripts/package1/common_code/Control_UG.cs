/*
 * Static pass-through returning Service.ug_calculateUGGem's result.
 */
using UnityEngine;

public class Control_UG {

    public Control_UG()
    {

    }

    //计算被杀死的角色的砖石，封装成通用的方法
    public static int calculateUGGem()
    {
        return Service.instance.ug_calculateUGGem();
    }
}
