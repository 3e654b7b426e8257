/*
 * Declares the WayPointManager type in Game with no members.
 */
using Util.SingleInstance;
using UnityEngine;
using Util;
namespace Game
{
    public class WayPointManager   
    {
        
    } 
}
