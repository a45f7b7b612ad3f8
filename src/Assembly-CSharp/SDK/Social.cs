/*
 * Declares the social and device services a platform implements: login and logout, sharing,
 * platform name, location, version and authorization checks. The SOCIALTYPE constants are the
 * strings passed as SnsType. getLocation, getVersion and Sns_isOauth return void, so their results
 * must come back some other way.
 */
using System;

public abstract class Social
{
    public const String SOCIALTYPE_WEIXIN = "SOCIALTYPE_WEIXIN";

    public const String SOCIALTYPE_WEIBO = "SOCIALTYPE_WEIBO";

    public const String SOCIALTYPE_TencentWEIBO = "SOCIALTYPE_QQWEIBO";

    public const String SOCIALTYPE_Tel = "SOCIALTYPE_Tel";

    public const String SOCIALTYPE_Auto = "SOCIALTYPE_Auto";


    public abstract void openLogin();

    public abstract void open_Tel();

    public abstract void login(String SnsType);

    public abstract void loginOut();

    public abstract void send_Sns2Ser();

    //快速分享功能
    //分享的平台
    //UI使用时请加入信息
    public abstract void share(String SnsType,string shareURL);

    public abstract String getPlat();

    public abstract void getLocation();

    public abstract void getVersion();

    //是否已经 授权 到  某个平台
    public abstract void Sns_isOauth(string snsType);
}
