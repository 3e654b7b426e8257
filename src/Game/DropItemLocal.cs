/*
 * A client-side record of one dropped item. It sorts by distance from the main character, nearest
 * first.
 */
using System;
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class DropItemLocal : IComparable<DropItemLocal>
    {
        public ProtoMessage.DropOwnerList ownerList;
        public ProtoMessage.DropItem item;
        public Vector3 realPosition = Vector3.zero;
        public long dropId;
        public bool unlocked;
        public ProtoMessage.DropPickType pickType;
        public int dropConfigID;
        public long monsterID;
        public bool hasAutoPicked = false;
        public float DistToMainCharacter
        {
            get
            {
                // Computed from realPosition on every access, so sorting reflects the character's
                // position at the moment of the sort.
                return Vector3.Distance(MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.transform.position, realPosition);
            }
        }

        public int CompareTo(DropItemLocal other)
        {
            // Ascending, so List.Sort puts the nearest drop first.
            return DistToMainCharacter.CompareTo(other.DistToMainCharacter);
        }
    }
}
