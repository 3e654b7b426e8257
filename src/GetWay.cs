/*
 * Makes the attached object clickable; each click opens the get-ways panel and passes it the
 * configured item id.
 */
using UnityEngine;
using Game;
using UIFrameWork;

/// <summary>
/// 获取途径物体
/// </summary>
public class GetWay : MonoBehaviour
{
	//物品Id
	public int itemID;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).OnClick = OnClick;
    }

    private void OnClick(GameObject obj)
    {
        UIManager.Instance.ShowUI("ui_get_ways_panel", itemID);
    }
}
