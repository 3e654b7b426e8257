/*
 * Declares a named SingleInstance holder for MonsterDefManager.
 */
using UnityEngine;
using Util;

public class MonsterDefManagerInstance : Util.SingleInstance.SingleInstance<MonsterDefManager> {}
