/*
 * Maps a pay type number to a store title text from StrLoader and to an icon name. Numbers that a
 * switch does not list give null.
 */
using UnityEngine;

public class Control_Pay {

	public Control_Pay ()
	{


	}

    // 钻石 那一行
    public static string sGetPayType(int payType)
    {
        string sRet = null; 

        // Types 0 to 3 have titles.
        switch(payType)
        {

            case 0:

                sRet = StrLoader.instance.getString("Store_Title_S2");

                break;

            case 1:

                sRet = StrLoader.instance.getString("Store_Title_S3");

                break;

            case 2:

                sRet = StrLoader.instance.getString("Store_Title_S4");

                break;

            case 3:
             
                sRet = StrLoader.instance.getString("Store_Title_S11");

                break;

            default:

                break;
        }

        return sRet;
    }

    public static string sGetPayTypeIcon(int payType)
    {
        string sRet = null;
        
        // Only types 0 to 2 have icons, so type 3, which has a title, gets null here.
        switch(payType)
        {
            
            case 0:
                
                sRet = "zhenrenminbi";

                break;

            case 1:
                
                sRet = "DJ_13";

                break;

            case 2:
                
                sRet = "DJ_12";

                break;

            default:

                break;
        }
        
        return sRet;
    }
}
