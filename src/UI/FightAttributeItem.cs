/*
 * Serializable pair of an anchor transform and an attribute index.
 */
using System;
using UnityEngine;

namespace UI {
	[Serializable]
	public class FightAttributeItem {
		public Transform attrAnchor;
		public int attrIndex;
	}
}
