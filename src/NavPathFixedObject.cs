/*
 * Scene marker whose comparison orders instances by their current distance to the main character,
 * recomputed on every access, so sorting puts the nearest first.
 */
using System;
using UnityEngine;

public class NavPathFixedObject : MonoBehaviour ,IComparable<NavPathFixedObject>
{
    public float DistanceToMainCharacter
    {
        get { return Vector3.Distance(this.transform.position,Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.transform.position); }
    }

    public int CompareTo(NavPathFixedObject other)
    {
        return DistanceToMainCharacter.CompareTo(other.DistanceToMainCharacter);
    }
}
