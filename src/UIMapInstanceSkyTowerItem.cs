/*
 * Shows one floor of the tower list. Child objects are found by name on first use. UpdateItem
 * compares the 1-based floor number with the player's current floor and shows the floor as
 * current, locked or passed.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;
using Util;

/// <summary>
/// 天塔难度Item
/// </summary>
public class UIMapInstanceSkyTowerItem : MonoBehaviour
{
    Text textName;
    GameObject select;
    GameObject stars;       //星星
    GameObject starsGray;   //灰色背景

    GameObject pass;
    GameObject notPass;
    GameObject towerLock;

    bool bInit = false;

    void Init()
    {
        textName = transform.Find("Text").GetComponent<Text>();
        stars = transform.Find("Stars").gameObject;
        starsGray = transform.Find("StarsGray").gameObject;
        select = transform.Find("Select").gameObject;
        pass = transform.Find("Pass").gameObject;
        notPass = transform.Find("NotPass").gameObject;
        towerLock = transform.Find("TowerLock").gameObject; 
    }

    public void UpdateItem(int idx, int curLayer)
    {
        if (!bInit)
        {
            Init();
        }

        bInit = true;
        // idx is 0-based. With idx 4 the row is floor 5: current when curLayer is 5, locked when
        // curLayer is 3, passed when curLayer is 7.
        int showIdx = idx + 1;
        name = "Item_" + idx;
        textName.text = string.Format(Helper.GetLanguage(50010366), showIdx);

        if (curLayer == showIdx)
        {
            towerLock.SetActive(false);
            notPass.SetActive(true);
            pass.SetActive(false);
            select.SetActive(true);
            stars.SetActive(false);
            starsGray.SetActive(false);
        }
        else if (showIdx > curLayer)
        {
            // The locked and passed branches leave stars and starsGray as they were, so only the
            // current-floor branch hides them.
            notPass.SetActive(false);
            pass.SetActive(false);
            towerLock.SetActive(true);
            select.SetActive(false);
        }
        else
        {
            notPass.SetActive(false);
            pass.SetActive(true);
            towerLock.SetActive(false);
            select.SetActive(false);
        }

    }

    //设置星星
    void SetStar(int star)
    {
        // Shows both star layers and turns on the first star children of stars. With star 2 and
        // three children, children 0 and 1 show and child 2 is hidden; 0 or less hides them all.
        starsGray.SetActive(true);
        stars.SetActive(true);
        for (int i = 0; i < stars.transform.childCount; i++)
        {
            if (i < star)
            {
                stars.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                stars.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
