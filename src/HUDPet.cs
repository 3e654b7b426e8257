/*
 * Shows a pet's overhead health bar and reacts to game events about the pet or its master. Awake
 * finds the battle and idle panels, the bar anchor and the bar sprite by child name. OnEnable
 * registers four handlers and OnDisable removes the same four, so registration lasts only while
 * the object is enabled. Events carry a pet id or a master id, and each handler matches against
 * data.id before changing the display. SetData turns raw hit points into a fraction, which the HP
 * setter tweens onto the anchor's x scale.
 */
using UnityEngine;
using DG.Tweening;
using Util;

public class HUDPet : Game.HUDBase
{
    public Sprite[] hpIcons;

    GameObject battle;

    GameObject idle;

    Transform coreAnchor;

    SpriteRenderer core;

    Tweener t;

    public PetData data;

    void Awake()
    {
        battle = UITools.RecursionSearch(transform, "BattlePanel").gameObject;
        idle = UITools.RecursionSearch(transform, "IdlePanel").gameObject;
        coreAnchor = UITools.RecursionSearch(transform, "CoreAnchor");
        core = UITools.RecursionSearch(transform, "Core").GetComponent<SpriteRenderer>();
    }

    void OnEnable()
    {
        Game.GameEventManager.Instance.AddEvent<long>(Game.GameEventEnum.Character_Hurt_Play, OnShowHUD);
        Game.GameEventManager.Instance.AddEvent<long>(Game.GameEventEnum.Character_Duel_Exit, OnDuelExit);
        Game.GameEventManager.Instance.AddEvent<long>(Game.GameEventEnum.OnNameColorChange, OnNameColorChange);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.AddEvent<long,string>(Game.GameEventEnum.Pet_Name_Change, OnNameChange);
    }

    void OnDisable()
    {
        Game.GameEventManager.Instance.RemoveEvent<long>(Game.GameEventEnum.Character_Hurt_Play, OnShowHUD);
        Game.GameEventManager.Instance.RemoveEvent<long>(Game.GameEventEnum.Character_Duel_Exit, OnDuelExit);
        Game.GameEventManager.Instance.RemoveEvent<long>(Game.GameEventEnum.OnNameColorChange, OnNameColorChange);
        Util.SingleInstance.SingleInstance<Game.GameEventManager>.instance.RemoveEvent<long, string>(Game.GameEventEnum.Pet_Name_Change, OnNameChange);
    }

    private void OnNameChange(long arg1, string arg2)
    {
        // Only the pet whose id matches data.id is renamed.
        if(arg1 == data.id)
        {
            nameText.text = arg2;
        }
    }

    public void OnNameColorChange(long id)
    {
        // id is a master id, and the HUD is rebuilt with that master's name colour. The colour
        // comes from the main character for your own pet and from the OtherPlayer for anyone else;
        // nothing happens when that master is not found as an OtherPlayer.
        var petList = Util.BaseManager<PetAPI>.Instance.GetPetByMasterID(id);

        foreach (var pet in petList)
        {
            if(pet.mInfoBase.id == data.id)
            {
                //自己的宠物
                if (data.masterID == Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.id)
                {
                    InstallBaseHUD(data.Name, Util.SingleInstance.MonoSingleInstanceDontDestroy<Game.MainCharacterBase>.instance.mInfo.NameColor);
                }
                else
                {
                    var otherPlayer = Util.BaseManager<Game.CharacterManager>.Instance.GetCharacter(data.masterID) as Game.OtherPlayer;
                    if (otherPlayer != null)
                    { 
                        InstallBaseHUD(data.Name, otherPlayer.m_info.NameColor);
                    }
                }
            }
        }

    }

    void OnDuelExit(long targetID)
    {
        //显示玩家的宠物的血条
        var petLst = Util.BaseManager<PetAPI>.Instance.GetPetByMasterID(targetID);
        // When this pet belongs to the master leaving the duel, the bar turns Blue if PetManager
        // still has the pet; otherwise both panels hide.
        foreach (var pet in petLst)
        {
            if(pet.mInfoBase.id== data.id)
            {
                if(Util.BaseManager<Game.PetManager>.Instance.HasPet(pet.mInfoBase.id))
                {
                    ShowHUD(Type.Blue);
                }
                else
                {
                    HideHUD();
                }
                break;
            }
        }
          
    }

    void OnShowHUD(long targetID)
    {
        Pet target = Util.BaseManager<Game.CharacterManager>.Instance.GetPet(targetID);

        // targetID may be a pet id or a master id. A matching pet shows the Red bar. An id with no
        // pet is treated as a master and shows Red on that master's pets. Any other pet leaves
        // this HUD unchanged.
        if(target != null && targetID == data.id)
        {
            ShowHUD(Type.Red);
        }
        else if(target == null)
        {
            var petLst = Util.BaseManager<PetAPI>.Instance.GetPetByMasterID(targetID);
            foreach (var pet in petLst)
            {
                if (pet.mInfoBase.id == data.id)
                {
                    ShowHUD(Type.Red);
                    break;
                }
            }
        }
    }

    public float HP
    {
        set
        {
            // Killing the running tween leaves a single tween on the anchor. t is cleared when a
            // tween finishes, so the next set does not kill a finished one.
            if (t != null)
                t.Kill();

            // Scales to the fraction over one second with an ease-out curve.
            t = coreAnchor.DOScaleX(value, 1).SetEase(Ease.OutQuart).OnComplete(() =>
            {
                t = null;
            });
        }
    }

    public void ShowHUD(Type type)
    {
        battle.SetActive(true);

        // The sprite name is this base plus a suffix chosen by Type; GetSprite returns null when
        // hpIcons has no sprite of that name.
        string iconHP = "zd_xuetiao02_";
        switch (type)
        {
            case Type.Blue:
                iconHP += "lan";
                break;
            case Type.Red:
                iconHP += "hong";
                break;
        }

        core.sprite = GetSprite(iconHP);
        idle.SetActive(false);
    }

    public enum Type:int
    {
        Blue,
        Red,
    }

    Sprite GetSprite(string iconName)
    {
        foreach (var item in hpIcons)
        {
            if (item.name == iconName)
                return item;
        }

        return null;
    }

    public void HideHUD()
    {
        battle.SetActive(false);

        idle.SetActive(false);
    }

    public int maxHP;

    int hp;

    public void SetData(int dataHp,int dataMaxHp)
    {
        // A zero maximum is logged and replaced by -1 to avoid dividing by zero, which makes the
        // fraction the negated hp. Normally 30 of 120 gives 0.25.
        if (dataMaxHp == 0)
        {
            Debug.Log("服务器同步的MapObject对象的MAXHP=0");
            dataMaxHp = -1;
        }

        maxHP = dataMaxHp;
        HP = dataHp / (float)maxHP;
    }
}
