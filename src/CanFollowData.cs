/*
 * Holds a single map id that Reset sets back to 0.
 */
using UnityEngine;

public class CanFollowData 
{
    public int mapID = 0;

    public void Reset()
    {
        mapID = 0;    
    }
    public CanFollowData()
    {

    }
}
