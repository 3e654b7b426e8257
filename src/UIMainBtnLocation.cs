/*
 * Sorts the main-screen function buttons between the top and right containers from configuration.
 * Start gathers every direct child of both nodes that carries AutoFunctionOpenCheck, looks up its
 * function's OpenFunctionDef, reads m_position as a location and a shrink flag joined by an
 * underscore, and reparents the button.
 */
using System.Collections.Generic;
using UnityEngine;
using UI;

public class UIMainBtnLocation : MonoBehaviour
{
    public GameObject topNode;
    public GameObject rightNode;

    public List<GameObject> btnList = new List<GameObject>();

    public void AddBtnList(GameObject node)
    {
        AutoFunctionOpenCheck btn = null;
        for (int i = 0; i < node.transform.childCount; i++)
        {
            Transform tf = node.transform.GetChild(i);
            btn = tf.GetComponent<AutoFunctionOpenCheck>();
            if (btn != null)
            {
                // Only direct children are scanned and btnList is appended to, so calling this
                // again adds the same buttons twice.
                btnList.Add(btn.gameObject);
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        AddBtnList(topNode);
        AddBtnList(rightNode);

        AutoFunctionOpenCheck item;
        foreach (var btn in btnList)
        {
            item = btn.GetComponent<AutoFunctionOpenCheck>();
            OpenFunctionDef data = Util.SingleInstance.SingleInstance<OpenFunctionDefManager>.instance.GetDataByID((int)item.functionOpen);
            string[] array = data.m_position.Split('_');
            // A position like "1_0" moves the button to topNode with isShrink true; a part that
            // fails to parse stays 0, so it goes to rightNode. Positions with fewer than two parts
            // leave the button where it is, and locations other than 0 or 1 only log.
            if (array.Length >= 2)
            {
                int btnLocation = 0;
                int mini = 0;
                int.TryParse(array[0], out btnLocation);
                int.TryParse(array[1], out mini);
                item.isShrink = (mini == 0);
                if (btnLocation == 0)
                {
                    btn.transform.SetParent(rightNode.transform);
                }
                else if (btnLocation == 1)
                {
                    btn.transform.SetParent(topNode.transform);
                }
                else
                {
                    Debug.Log("openFunction表");
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
