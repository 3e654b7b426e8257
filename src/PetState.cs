/*
 * Defines the pet's death, fight-idle and idle states. Each one sets the Animator's "state"
 * integer on entry, 5 for death and 0 for both idles, and the idle states leave a dead pet's
 * animation alone.
 */
using Game;
using Util;

//宠物死亡状态
public class Pet_DieState : MessageCharacterStateBase
{
    /// <summary>
    /// Makes repeated death entries no-ops until Release clears it.
    /// </summary>
    private bool isEnter;
    public Pet_DieState()
    {
        m_type = CharacterStateType.DEAD_STATE;
    }
    public override void Enter(MessageCharacter character, params object[] args)
    {
        if(isEnter)
            return;
        // Disabling the Pet runs its OnDisable, which drops its event handlers, hides the HUD and
        // ends any auto-fight.
        character.mInfoBase.petInfo.pet.enabled = false;
        isEnter = true;
        //移除展示池
        PetAPI.Instance.RemoveOutShow(character.mInfoBase.ID);
        //动画
        var anim = character.meshControl.GetComponent<UnityEngine.Animator>();
        anim.SetInteger("state",5);
        //血条
        CharacterManager.Instance.GetPet(character.mInfoBase.ID).hudPet.HideHUD();
    }

    public override void Release(MessageCharacter character, params object[] args)
    {
        base.Release(character, args);
        isEnter = false;
    }
}
//宠物战斗待机状态
public class Pet_FightIdle : MessageCharacterStateBase
{
    public Pet_FightIdle()
    {
        m_type = CharacterStateType.FIGHTIDLE_STATE;
    }
    public override void Enter(MessageCharacter character, params object[] args)
    {
        if(character.mInfoBase.isDead)
            return;
        var anim = character.meshControl.GetComponent<UnityEngine.Animator>();
        anim.SetInteger("state",0);
    }
}
//宠物待机状态
public class Pet_IdleState : MessageCharacterStateBase
{
    public Pet_IdleState()
    {
        m_type = CharacterStateType.IDLE_STATE;
    }
    public override void Enter(MessageCharacter character, params object[] args)
    {
        // Any missing piece, or a dead pet, leaves the animation as it is.
        if (character == null || character.meshControl == null || character.mInfoBase == null ||
            character.mInfoBase.isDead)
        {
            return;
        }
        var anim = character.meshControl.GetComponent<UnityEngine.Animator>();
        anim.SetInteger("state", 0);
    }
}
