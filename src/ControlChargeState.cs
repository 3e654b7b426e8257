/*
 * Handles the charge move state: entering clears state and ends the current skill, updates do
 * nothing, and releasing sends one stop message at the current position and presets the send timer
 * to 0.8 of the interval.
 */
using UnityEngine;
using Game;
public class ControlChargeState : MoveControlStateBase
{
    
    public ControlChargeState()
    {
    }

    public override void Enter(CharacterUnitBase character, params object[] args)
    {
        Reset();
        character.GetSkillControl().EndSkill(); //押出默认的二段技能后需要取消
    }

    public override bool KindOf(MoveStateEnum e)
    {
        return e == MoveStateEnum.ControlFly;
    }

    public override void OnRelease(CharacterUnitBase character, params object[] args)
    {
        SendMessage(character, character.m_transform.position, Vector3.zero, character.m_transform.position);
        sendTime = GameDefine.MOVE_SENDMESSAGE_INTERVAL * 0.8f;
    }

    public override void Update(CharacterUnitBase character)
    {
    }
}
