/*
 * Binds SelectPanel to the MonoSingleInstanceDontDestroy singleton base with no extra members.
 */
using UnityEngine;
using Util.SingleInstance;
public class SelectPanelInstance:MonoSingleInstanceDontDestroy<SelectPanel>
{

}
