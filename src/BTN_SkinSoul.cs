/*
 * Shows progress toward unlocking skin thisnum as the owned soul count over the price, and
 * switches the lock visuals. Once the count reaches the price, it marks the skin as owned and
 * saves.
 */
using UnityEngine;

public class BTN_SkinSoul : MonoBehaviour {

    public int thisnum;

    public UILabel Label_Num_;

    public GameObject UI_LOCK;
    public GameObject UI_UNLOCK;

    void OnEnable()
    {
        SetUI();
    }

    void SetUI()
    {
        // The price is read at thisnum+1 while the count is read at thisnum; for example, slot 0
        // compares skin_soul[0] with refSkin[1].
        int nowGoalnum = DataTableManager.Instance.refSkin[thisnum+1].BUY_PRICE;
        int nowHavenum = Singleton<DataManager>.Instance.gameData.skin_soul[thisnum];
        if (nowGoalnum <= nowHavenum)
        {
            Label_Num_.color = Color.green;
            UI_LOCK.SetActive(false);
            UI_UNLOCK.SetActive(true);
            ifcomplete();
        }
        else
        {
            Label_Num_.color = Color.red;
            UI_LOCK.SetActive(true);
            UI_UNLOCK.SetActive(false);
        }
        Label_Num_.text = nowHavenum + "/" + nowGoalnum;
    }

    void ifcomplete()
    {
        // Only the first flip to true saves, so later enables write nothing.
        if (Singleton<DataManager>.Instance.gameData.SkinHave_1[thisnum] == false)
        {
            Singleton<DataManager>.Instance.gameData.SkinHave_1[thisnum] = true;
            Singleton<DataManager>.Instance.SaveData();
        }
        else
        {//이미 완료되어 있으므로 아무런 일도 하지 않음.
        }
    }
}
