/*
 * Declares the WayPoint type in Game with no members.
 */
using UnityEngine;

namespace Game
{
    public class WayPoint  
    {

    } 
}
