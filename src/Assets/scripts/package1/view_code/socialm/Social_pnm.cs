/*
 * Lazily created shared Social_pnm instance: getInstance builds it on the first call and returns
 * the same one afterwards.
 */
using UnityEngine;

public class Social_pnm : Social_Android {

    public Social_pnm():base()
    {

    }

    private static Social_pnm instance = null;
    
    public static Social_pnm getInstance()
    {

        if(instance == null)
        {

            instance = new Social_pnm();

        }

        return instance;

    }
}
