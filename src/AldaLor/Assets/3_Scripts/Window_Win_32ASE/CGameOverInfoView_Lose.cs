/*
 * Shows the loss summary: show activates this object, then writes score, lianJiNum, the gold
 * amount through the OnWin_S4 format, and two strings passed in by the caller.
 */
using UnityEngine;
using System;
public class CGameOverInfoView_Lose : MonoBehaviour
{
    public UILabel txt_Score = null;
    public UILabel txt_LJ = null;
    public UILabel txt_addGold = null;
    public UILabel txt_CH = null;
    public UILabel txt_Name = null;

    public UIPanel talkPanel = null;


    public void show(float score, int lianJiNum, float addGold,string txt_CH_str,string txtName_str)
    {
        this.gameObject.SetActive(true);

        // Math.Round rounds halves to even, so a score of 2.5 shows as 2 and 3.5 as 4.
        txt_Score.text = Math.Round(score).ToString();
        txt_LJ.text = lianJiNum.ToString();
        txt_addGold.text = string.Format(StrLoader.instance.getString("OnWin_S4"), Math.Round(addGold));
        txt_CH.text = txt_CH_str;
        txt_Name.text = txtName_str;
    
    }
}
