/*
 * Moves a panel down when the top button bar gets crowded. Check counts the active children of
 * topButton and places rt 75 units below its starting y when more than 12 are active, or back at
 * the start otherwise; it runs on enable and then every two seconds of fixed time.
 */
using UnityEngine;
using UnityEngine.UI;
using UI;
using Util;
using UIFrameWork;
using DG.Tweening;
using Game;
using ProtoMessage;

public class UITempBagMoveBottom : MonoBehaviour
{
    public Transform topButton;

    private Vector2 origin;
    public RectTransform rt;
    private int movdDistance = 100;

    private float check = 0;
    private float checkTime = 2;

    private void Awake()
    {
        
        // Start position, cached once; every later move is relative to it.
        origin = rt.anchoredPosition;
    }

    private void OnEnable()
    {
        Check();
    }

    private void FixedUpdate()
    {
        check += Time.fixedDeltaTime;
        if (check >= checkTime)
        {
            // Subtracting rather than zeroing keeps the overshoot, so checks stay on a two-second
            // rhythm.
            check -= checkTime;
            Check();
        }
    }

    public void Check()
    {
        int count = topButton.childCount;
        int activeCount = 0;
        for ( int i = 0; i < count; i++ )
        {
            var tran = topButton.GetChild(i);
            // activeInHierarchy counts only children that are actually shown, so a hidden
            // topButton counts as zero.
            if(tran.gameObject.activeInHierarchy)
            {
                activeCount++;
            }
        }
        Vector2 pos = rt.anchoredPosition;
        if (activeCount > 12)
        {
            pos.y = origin.y - 75;
        }
        else
        {
            pos.y = origin.y;
        }

        rt.anchoredPosition = pos;
    }
}
