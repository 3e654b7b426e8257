/*
 * Runs the inherited static and dynamic steps, then recomputes three named red objects from
 * SecondaryManager state. Make_Fuse copies the active state of a "Red" child found under the
 * parent of SecondaryManager's _select transform, and is hidden when nothing is selected.
 * Make_LevelUp and Collection_LevelUp are both cleared and then switched on by the ExpertJob
 * entries in RedPointsDataManager that match the current make type.
 */
using System;
using System.Collections.Generic;

public class Secondary_Red : RedPoint
{
    public override void UpdateRed()
    {
        SetStaticRedObj();
        SetDynamicRedObj();

        // With no selection there is no transform to read from, so the else branch hides Make_Fuse
        // instead of leaving its old state showing.
        if (Util.BaseManager<SecondaryManager>.Instance._select!=null)
        {
            AutoRedPointCheck.RedObject redObject = GetRedObject("Make_Fuse");
            if (redObject != null)
            {
                redObject.redPoint.SetActive(Util.BaseManager<SecondaryManager>.Instance._select.transform.parent.Find("Red").gameObject.activeSelf);
            }
        }
        else
        {
            AutoRedPointCheck.RedObject redObject = GetRedObject("Make_Fuse");
            if (redObject != null)
            {
                redObject.redPoint.SetActive(false);
            }
        }
       

        // Declared outside the lookup so it can receive TryGetValue's out result.
        List<RedPointsDataManager.Red> reds = null;


        // The level-up block runs only when Make_LevelUp exists, and in that case
        // Collection_LevelUp is used without its own null check.
        AutoRedPointCheck.RedObject make_LevelUp = GetRedObject("Make_LevelUp");
        if (make_LevelUp != null)
        {
            // Both markers are cleared before the loop, and the loop only ever turns them on, so
            // the result is the OR over all matching entries. If the ExpertJob key is absent, both
            // stay hidden.
            make_LevelUp.redPoint.SetActive(false);
            GetRedObject("Collection_LevelUp").redPoint.SetActive(false);

            if (RedPointsDataManager.Instance.RedData.TryGetValue(ProtoMessage.TrackPointType.ExpertJob, out reds))
            {
                foreach (var item in reds)
                {
                    // WK, DY, DL and CZ entries drive Collection_LevelUp, while LQ, LY and LJ
                    // drive Make_LevelUp, in each case only when the type equals currentMakeType.
                    // For example, with currentMakeType DY and entries FZY_DY_LEVEL and
                    // FZY_LQ_LEVEL, Collection_LevelUp turns on and Make_LevelUp stays off.
                    switch (item.type)
                    {
                        case RedType.FZY_WK_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.WK)
                            {
                                GetRedObject("Collection_LevelUp").redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_DY_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.DY)
                            {
                                GetRedObject("Collection_LevelUp").redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_DL_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.DL)
                            {
                                GetRedObject("Collection_LevelUp").redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_CZ_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.CZ)
                            {
                                GetRedObject("Collection_LevelUp").redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_LQ_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.LQ)
                            {
                                make_LevelUp.redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_LY_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.LY)
                            {
                                make_LevelUp.redPoint.SetActive(true);
                            }
                            break;
                        case RedType.FZY_LJ_LEVEL:
                            if (SecondaryManager.Instance.currentMakeType == SecondaryManager.Type.LJ)
                            {
                                make_LevelUp.redPoint.SetActive(true);
                            }
                            break;
                        // Entry types not listed above have no effect on either marker.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
