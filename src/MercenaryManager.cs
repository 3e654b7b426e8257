/*
 * Keeps a registry of the team's robot members, keyed by member id, and starts a MercenaryAutoAI
 * on each when the local player leads. BeginingMercenary rebuilds the registry at the end of the
 * frame from the team info. ExcuteMercenaryAI waits until every registered robot has a character
 * and then starts all their AIs. Each MercenaryData holds the team entry, formation index,
 * character, AI component and the isUsingSkill lockout flag.
 */
using System.Collections;
using System.Collections.Generic;
using Util;
using ProtoMessage;
using UnityEngine;
using Game;
using DG.Tweening;

public class MercenaryManager : BaseManager<MercenaryManager> {

    /// <summary>
    /// Non-null while a BeginingMercenary rebuild is pending; further calls are ignored until it
    /// finishes.
    /// </summary>
    Coroutine wait = null;
    Coroutine waitAsync = null;
    Dictionary<long, MercenaryData> mercenaries = new Dictionary<long, MercenaryData>();

    public override void Init()
    {
    }

    public override void Dispose()
    {
    }

    public override void Free()
    {
    }

    public void BeginingMercenary(bool isTurnCaptain = false)
    {
        if (wait != null)
        {
            return;
        }

        // The old entries' AIs are stopped and the registry is emptied, so only members of the
        // current team remain.
        ClearAI();

        wait = MainCharacterBase.instance.StartCoroutine(WaitEndFrame(new System.Action(() => {

            TeamInfo teamInfo = TeamInfoManager.Instance.GetSelfTeamInfo();

            //计算下标 用来站位保持队形用
            int index = 0;
            // The index counts robots only: a team of player, robot, player, robot gives the
            // robots indices 0 and 1, which the AI uses for formation slots.
            if (teamInfo != null && teamInfo.teamId != 0)
            {
                foreach (RelationObject relation in teamInfo.relationObjects)
                {
                    if (relation.robot && !mercenaries.ContainsKey(relation.id))
                    {
                        MercenaryData createData = new MercenaryData(relation, index);

                        mercenaries.Add(relation.id, createData);

                        // isTurnCaptain lets the caller start the AIs before TeamInfoManager
                        // reports the player as captain.
                        if (isTurnCaptain || TeamInfoManager.Instance.IsCaptain())
                        {
                            createData.AIBegining();
                        }
                        
                        index++;
                    }
                }
            }

        })));
    }

    IEnumerator WaitEndFrame(System.Action action)
    {
        yield return new WaitForEndOfFrame();
        action.Invoke();
        wait = null;
    }

    public void ClearAI()
    {
        foreach(KeyValuePair<long, MercenaryData> node in mercenaries)
        {
            if(node.Value.ai != null)
            {
                node.Value.ai.Stop();
            }
        }

        mercenaries.Clear();
    }

    public bool HasMercenary(long id)
    {
        MercenaryData data = GetMercenary(id);

        // True only when the id is registered, the local player is captain, and the robot's
        // character carries a MercenaryAutoAI.
        return mercenaries.ContainsKey(id) && TeamInfoManager.Instance.IsCaptain() && data != null && data.Player && data.Player.GetComponent<MercenaryAutoAI>() != null;
    }

    public bool IsMercenary(long id)
    {
        return mercenaries.ContainsKey(id);
    }

    public void ExcuteMercenaryAI(List<long> playerList)
    {
        // Proceeds only if something is registered, no wait is running, and some id in the list is
        // a registered robot.
        if (mercenaries.Count == 0 || waitAsync != null || playerList.Count == 0)
        {
            return;
        }

        bool isHave = false;

        foreach (long player in playerList)
        {
            if (mercenaries.ContainsKey(player))
            {
                isHave = true;
                break;
            }
        }
        
        if (isHave)
        {
            waitAsync = EffectQueuePlay.Instance.StartCoroutine(WaitCreateOtherPlayerObjectAsync(() => {

                foreach (KeyValuePair<long, MercenaryData> other in mercenaries)
                {
                    other.Value.AIBegining();
                }

            }));
        }
        
    }

    IEnumerator WaitCreateOtherPlayerObjectAsync(System.Action call)
    {
        bool isWhile = true;

        // Polls once per frame, repeating while any entry's Player was null at the check, so the
        // callback runs only after a pass that finds them all set.
        while(isWhile)
        {
            isWhile = false;

            foreach (KeyValuePair<long, MercenaryData> other in mercenaries)
            {
                if (other.Value.Player == null)
                {
                    other.Value.Player = CharacterManager.Instance.GetPlayer(other.Key);
                    isWhile = true;
                }
            }

            yield return null;
        }

        waitAsync = null;

        call.Invoke();
    }

    public int GetMercenaryCount()
    {
        return mercenaries.Count;
    }

    public MercenaryData GetMercenary(long id)
    {
        MercenaryData result = null;

        mercenaries.TryGetValue(id, out result);

        return result;
    }

    public class MercenaryData
    {
        Game.OtherPlayer player;

        public RelationObject teamPlayer;
        public MercenaryAutoAI ai;
        public int index;
        public bool isUsingSkill;

        public MercenaryData(RelationObject teamPlayer,int index)
        {
            this.teamPlayer = teamPlayer;
            this.index = index;
        }

        public Game.OtherPlayer Player
        {
            get
            {
                return player;
            }

            set
            {
                // An assignment is ignored unless the value is non-null, no AI exists yet, and the
                // local player is captain; a successful set attaches the AI at once.
                if(value != null && ai == null && TeamInfoManager.Instance.IsCaptain())
                {
                    player = value;
                    ai = UITools.AddMissComponent<MercenaryAutoAI>(value.gameObject);
                }
            }
        }

        public void AIBegining()
        {
            if (Player == null)
            {
                Player = CharacterManager.Instance.GetPlayer(teamPlayer.id);
            }

            if (ai == null && Player != null)
            {
                ai = UITools.AddMissComponent<MercenaryAutoAI>(Player.gameObject);
            }

            // Without a character there is no AI to start, so this robot stays idle until a later
            // call.
            if (ai == null)
            {
                return;
            }

            ai.Begining(this);
        }
    }
}
