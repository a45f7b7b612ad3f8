/*
 * Holds the bundle URL and the version-check URL that AssetsLoader.checkAndLoadFromNet reads.
 */
using UnityEngine;

public class Vo_AssetsCheck
{
    public string Url_Res;
    public string Url_VerCheck;

    public Vo_AssetsCheck(string Url_Res, string Url_VerCheck)
    {
        this.Url_Res = Url_Res;
        this.Url_VerCheck = Url_VerCheck;
    }
}
