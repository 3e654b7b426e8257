/*
 * Caches the player's fa bao state in one FaBaoInfoResponse and derives display values and red
 * points from it. ReceiveFaBaoInfo stores the full state and records the occupied skill grids.
 * Later Receive and ReSet methods patch fields of that stored object in place, and most of them do
 * nothing until it exists. Request methods only send TCP messages. Definition managers supply
 * mesh, position, level, star and cost data, and the Check methods publish red-point lists to
 * RedPointsDataManager.
 */
using ProtoMessage;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Util;
using System.Collections.Generic;
using Util.SingleInstance;
using Util.Network;
using Util.DebugTools;
using System;

namespace Game
{
    public class FaBaoManager : BaseManager<FaBaoManager>
    {
        private FaBaoTransformListResponse transformInfo;
        private FaBaoInfoResponse _faBaoInfo;
        /// <summary>
        /// ReSetFaBaoAdd sets this to the skill id it just placed; ReqFaBaoSkillUpdate sends it as
        /// the skill being taken out.
        /// </summary>
        public  int selectId;
        /// <summary>
        /// Target grid for ReqFaBaoSkillUpdate, so it must be set before that request is sent.
        /// </summary>
        public  int gridId;
        /// <summary>
        /// Grid numbers known to be filled. AddGrid keeps it free of duplicates, and this class
        /// never removes entries, so grids from an earlier ReceiveFaBaoInfo stay listed.
        /// </summary>
        private List<int> gridIDs = new List<int>();


        /// <summary>
        /// Returns the mesh name of the transform definition that matches the cached transformId.
        /// Returns an empty string when no info has arrived or no definition matches.
        /// </summary>
        public string FaBaoMeshName
        {
            get
            {
                FaBaoInfoResponse faBaoInfo = instance.GetFaBaoInfo();
                if (faBaoInfo == null)
                    return string.Empty;
                Fa_bao_transformDef fbTrans = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(faBaoInfo.transformId);
                if (fbTrans != null)
                    return fbTrans.m_meshName;
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// Uses the same lookup as FaBaoMeshName and parses m_pos with Helper.StringToV3. Missing
        /// info, a missing definition or an empty position string all fall back to (0, 2.2, 0).
        /// </summary>
        public Vector3 FaBaoPos
        {
            get
            {
                FaBaoInfoResponse faBaoInfo = instance.GetFaBaoInfo();
                if (faBaoInfo == null)
                    return new Vector3(0.0f, 2.2f, 0.0f);
                Fa_bao_transformDef fbTrans = SingleInstance<Fa_bao_transformDefManager>.instance.GetDataByID(faBaoInfo.transformId);
                if (fbTrans != null && !string.IsNullOrEmpty(fbTrans.m_pos))
                {
                    return Helper.StringToV3(fbTrans.m_pos);
                }

                return new Vector3(0.0f, 2.2f, 0.0f);
            }
        }

        public override void Init()
        {

        }

        public override void Dispose()
        {

        }

        public override void Free()
        {

        }

        #region FaBaoView
        /// <summary>
        /// Replaces the whole cached state. A null response leaves nothing cached, and most patch
        /// methods then ignore their updates. The grid of each equipped skill is added to gridIDs.
        /// </summary>
        public void ReceiveFaBaoInfo(FaBaoInfoResponse response)
        {
            _faBaoInfo = response;
            if (_faBaoInfo == null)
                return;
            foreach (var item in _faBaoInfo.faBaoSkillInfosGrid)
            {
                AddGrid(item.grid);

            }
        }

        public FaBaoInfoResponse GetFaBaoInfo()
        {
            return _faBaoInfo;
        }

        /// <summary>
        /// Returns the num of the first soul bead with a matching itemModelId, or 0 when there is
        /// no info or no match.
        /// </summary>
        public int GetFaBaoSoulBeadNum(int goodId)
        {
            if (_faBaoInfo != null)
            {
                foreach (FaBaoSoulBead soul in _faBaoInfo.faBaoSoulBead)
                {
                    if (soul.itemModelId == goodId)
                    {
                        return soul.num;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the cached list itself, so a caller's changes alter the cache. Info must have
        /// been received first.
        /// </summary>
        public List<FaBaoSoulBead> GetFaBaoSoulBead()
        {
            return _faBaoInfo.faBaoSoulBead;
        }

        #endregion


        #region FaBao
        public void RequestFaBaoHide()
        {
            FaBaoHideRequest req = new FaBaoHideRequest();
            TCPConnection.Instance.Send(MID.FaBaoHideReq, req);
        }

        /// <summary>
        /// Stores the flag and tells the main character to refresh only when info is cached;
        /// otherwise the update is dropped.
        /// </summary>
        public void ReceiveFaBaoHide(bool isHide)
        {
            if (_faBaoInfo != null)
            {
                _faBaoInfo.isHide = isHide;
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.FaBaoChanged();
            }
        }

        /// <summary>
        /// With no cached info the fa bao counts as hidden.
        /// </summary>
        public bool IsFabaoHide()
        {
            if (_faBaoInfo == null)
                return true;
            return _faBaoInfo.isHide;
        }
        #endregion

        #region  FaBaoAbility
        /// <summary>
        /// With no cached info the new ability values are dropped.
        /// </summary>
        public void ReceiveFaBaoAbility(FaBaoAbilityAttribute ability)
        {
            if (_faBaoInfo != null)
            {
                _faBaoInfo.ability = ability;
            }
        }
        #endregion

        #region  FaBaoSoul
        /// <summary>
        /// bNew becomes true when a bead with the same itemModelId already exists, and that bead's
        /// num is overwritten. Only an unmatched bead is appended. For example, holding bead 5 with
        /// num 2 and receiving bead 5 with num 7 leaves one entry with num 7.
        /// </summary>
        public void ReceiveFaBaoSoul(FaBaoSoulBead faBaoSoulBead)
        {
            if (_faBaoInfo != null)
            {
                bool bNew = false;
                foreach (FaBaoSoulBead fabaosoul in _faBaoInfo.faBaoSoulBead)
                {
                    if (fabaosoul.itemModelId == faBaoSoulBead.itemModelId)
                    {
                        fabaosoul.num = faBaoSoulBead.num;
                        bNew = true;
                        break;
                    }
                }

                if (!bNew)
                {
                    _faBaoInfo.faBaoSoulBead.Add(faBaoSoulBead);
                }
            }
        }
        #endregion

        #region FaBaoUpLevel
        public void RequestFaBaoUpLevel(int type, int itemModelId)
        {
            FaBaoUpLevelRequest request = new FaBaoUpLevelRequest();
            request.type = type;
            request.itemModelId = itemModelId;
            TCPConnection.Instance.Send(MID.FaBaoUpLevelReq, request);
        }

        public void ReceiveFaBaoUpLevel(FaBaoUpLevelResponse response)
        {
            // A response with a null levelExp leaves the cached level unchanged.
            if (_faBaoInfo != null && response.levelExp != null)
            {
                _faBaoInfo.levelExp = response.levelExp;
            }
        }

        /// <summary>
        /// Star-up overload: it always copies starId and copies levelExp only when the response has
        /// one.
        /// </summary>
        public void ReceiveFaBaoUpLevel(FaBaoUpStarResponse response)
        {
            if (_faBaoInfo != null)
            {
                if (response.levelExp != null)
                    _faBaoInfo.levelExp = response.levelExp;
                _faBaoInfo.starId = response.starId;
            }
        }

        public void RequestFaBaoUpStar()
        {
            FaBaoUpStarRequest request = new FaBaoUpStarRequest();
            TCPConnection.Instance.Send(MID.FaBaoUpStarReq, request);
        }
        #endregion

        #region FaBaoSkill
        public void ReSetFaBaoSkillLock(FaBaoSkillUnLockResponse response)
        {
            // Adds the unlocked skill only when the open list does not already contain it.
            if (_faBaoInfo != null && !_faBaoInfo.faBaoSkillInfosOpen.Contains(response.faBaoSkillInfo))
            {
                _faBaoInfo.faBaoSkillInfosOpen.Add(response.faBaoSkillInfo);
            }
        }

        /// <summary>
        /// Updates every open skill with the same skillId, copying its level, id and grid. A
        /// skillId that is not in the list changes nothing.
        /// </summary>
        public void ReSetFaBaoSkillUp(FaBaoSkillUpResponse response)
        {
            if (_faBaoInfo != null)
            {
                foreach (var item in _faBaoInfo.faBaoSkillInfosOpen)
                {
                    if (item.skillId == response.faBaoSkillInfo.skillId)
                    {
                        item.level = response.faBaoSkillInfo.level;
                        item.id = response.faBaoSkillInfo.id;
                        item.grid = response.faBaoSkillInfo.grid;
                    }
                }
            }
        }

        public void AddGrid(int grid)
        {
            if (!gridIDs.Contains(grid))
            {
                gridIDs.Add(grid);
            }
        }
        /// <summary>
        /// Puts skillIdPut into response.grid and sets selectId from the skill definition, which
        /// must exist because m_skillId is read from it directly. With no grid skills yet, one
        /// entry is appended. Otherwise, a grid not yet in gridIDs gets a new entry on the first
        /// pass; the grid then becomes known, so later passes update the entry whose grid matches.
        /// For a known grid, only the matching entry's id, skillId and level change.
        /// </summary>
        public void ReSetFaBaoAdd(FaBaoSkillUpdateResponse response)
        {
            if (_faBaoInfo != null)
            {
                if (_faBaoInfo.faBaoSkillInfosGrid.Count == 0)
                {
                    FaBaoSkillInfo faBaoSkill = new FaBaoSkillInfo();
                    faBaoSkill.id = response.skillIdPut;
                    SkillDef skill = SingleInstance<SkillDefManager>.instance.GetDataByID(response.skillIdPut);
                    selectId = skill.m_skillId;
                    faBaoSkill.skillId = skill.m_skillId;
                    faBaoSkill.grid = response.grid;
                    // The level comes from the open skill list and is 0 when that skill is not
                    // open.
                    faBaoSkill.level = GetSkillLevel(faBaoSkill.skillId);
                    _faBaoInfo.faBaoSkillInfosGrid.Add(faBaoSkill);
                    AddGrid(faBaoSkill.grid);
                }
                else
                {
                    for (int i = 0; i < _faBaoInfo.faBaoSkillInfosGrid.Count; i++)
                    {
                        if (!gridIDs.Contains(response.grid))
                        {
                            FaBaoSkillInfo faBaoSkill = new FaBaoSkillInfo();
                            faBaoSkill.id = response.skillIdPut;
                            SkillDef skill = SingleInstance<SkillDefManager>.instance.GetDataByID(response.skillIdPut);
                            selectId = skill.m_skillId;
                            faBaoSkill.skillId = skill.m_skillId;
                            faBaoSkill.grid = response.grid;
                            faBaoSkill.level = GetSkillLevel(faBaoSkill.skillId);
                            _faBaoInfo.faBaoSkillInfosGrid.Add(faBaoSkill);
                            AddGrid(faBaoSkill.grid);
                        }
                        else if (_faBaoInfo.faBaoSkillInfosGrid[i].grid == response.grid)
                        {
                            _faBaoInfo.faBaoSkillInfosGrid[i].id = response.skillIdPut;
                            SkillDef skill = SingleInstance<SkillDefManager>.instance.GetDataByID(response.skillIdPut);
                            selectId = skill.m_skillId;
                            _faBaoInfo.faBaoSkillInfosGrid[i].skillId = skill.m_skillId;
                            _faBaoInfo.faBaoSkillInfosGrid[i].level = GetSkillLevel(_faBaoInfo.faBaoSkillInfosGrid[i].skillId);
                            AddGrid(_faBaoInfo.faBaoSkillInfosGrid[i].grid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Searches the open skills first. With no info or no match it uses
        /// MainCharacterSkillManager.GetFirstFaBaoID instead.
        /// </summary>
        public int GetFaBaoIDBySkillID(int skillid)
        {
            if (_faBaoInfo != null)
            {
                foreach (var item in _faBaoInfo.faBaoSkillInfosOpen)
                {
                    if (item.skillId == skillid)
                    {
                        return item.id;
                    }
                }
            }
            return MainCharacterSkillManager.instance.GetFirstFaBaoID(skillid);
        }

        #endregion

        #region FaBaoTransform

        /// <summary>
        /// 通过法宝化身的ID得到法宝化身
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>返回法宝化身信息</returns>
        public FaBaoTransform GetFaBao(int id)
        {
            // Linear search that returns the first transform with a matching itemModelId, or null.
            if (_faBaoInfo == null)
                return null;
            foreach (var item in _faBaoInfo.faBaoTransform)
            {
                if (item.itemModelId == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// A transform is active when its status is 1. Unknown ids and missing info return false.
        /// </summary>
        public bool IsTransformActivity(int id)
        {
            if (_faBaoInfo == null)
                return false;
            foreach (FaBaoTransform transform in _faBaoInfo.faBaoTransform)
            {
                if (transform.itemModelId == id)
                {
                    return transform.status == 1;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets status 1 on every entry with this id. When none exists, it appends a new entry that
        /// is active and has isPut false.
        /// </summary>
        public void ReceiveTransformActivity(int fabaoTransformId)
        {
            if (_faBaoInfo == null)
                return;
            bool bHave = false;
            foreach (FaBaoTransform transform in _faBaoInfo.faBaoTransform)
            {
                if (transform.itemModelId == fabaoTransformId)
                {
                    transform.status = 1;
                    bHave = true;
                }
            }
            if (!bHave)
            {
                FaBaoTransform transform = new FaBaoTransform();
                transform.itemModelId = fabaoTransformId;
                transform.isPut = false;
                transform.status = 1;
                _faBaoInfo.faBaoTransform.Add(transform);
            }
        }


        /// <summary>
        /// Needs cached info. Returns true when skillid is among the open skills.
        /// </summary>
        public bool CheckSkillUnlock(int skillid)
        {
            foreach (FaBaoSkillInfo skillInfo in _faBaoInfo.faBaoSkillInfosOpen)
            {
                if (skillid == skillInfo.skillId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 得到法宝上的技能ID
        /// </summary>
        /// <param name="id">技能在此图标上的唯一ID</param>
        /// <returns></returns>
        public int GetSkillIDByID(int id)
        {
            if (_faBaoInfo != null)
            {
                foreach (var item in _faBaoInfo.faBaoSkillInfosOpen)
                {
                    if (id == item.id)
                    {
                        return item.skillId;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 得到技能的等级
        /// </summary>
        /// <param name="skillid">技能ID</param>
        /// <returns></returns>
        public int  GetSkillLevel(int skillid)
        {
            // Needs cached info; a skill that is not open reports level 0.
            foreach (FaBaoSkillInfo skillInfo in _faBaoInfo.faBaoSkillInfosOpen)
            {
                if (skillid == skillInfo.skillId)
                {
                    return skillInfo.level;
                }
            }

            return 0;
        }

        /// <summary>
        /// 检查技能是否被装载
        /// </summary>
        /// <param name="skillid">技能ID</param>
        /// <returns></returns>
        public bool CheckFaBaoSkillInGrid(int skillid)
        {
            // Needs cached info, and checks only the grid list, not the open list.
            List<FaBaoSkillInfo> infoList = _faBaoInfo.faBaoSkillInfosGrid;
            foreach (FaBaoSkillInfo skilli in infoList)
            {
                if (skilli.skillId == skillid)
                {

                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Common

        /// <summary>
        /// 检查可转身
        /// </summary>
        /// <returns></returns>
        public bool CheckCanTransformActive()
        {
            // Returns false without publishing when the function is not open at the character's
            // level, so any earlier red points stay as they were.
            if (!OpenFunctionDefManager.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.FaBao, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                return false;

            List<RedPointsDataManager.Red> redList = new List<RedPointsDataManager.Red>();

            bool bNeedRed = false;
            var dataDic = SingleInstance <Fa_bao_transformDefManager>.instance.data;
            if (dataDic != null)
            {
                foreach (var trans in dataDic.Values)
                {
                    int itemModelid = 0;
                    int count = 0;
                    // Reads m_cost as "item id,count". For example, "30,5" needs at least 5 of
                    // item 30 in the bag. A cost with no comma throws on str[1], and parts that
                    // fail to parse become 0.
                    string[] str = trans.m_cost.Split(',');
                    int.TryParse(str[0],out itemModelid);
                    int.TryParse(str[1], out count);
                    int ownCount = ItemBagPack.instance.GetItemNumber(itemModelid, Bag_Type.Bag);
                    bool bShow = false;
                    // bShow marks a transform the player already has; those get no red point even
                    // when the cost is met.
                    if (_faBaoInfo != null)
                    {
                        for (int i = 0; i < _faBaoInfo.faBaoTransform.Count; i++)
                        {
                            if (trans.m_id == _faBaoInfo.faBaoTransform[i].itemModelId)
                            {
                                bShow = true;
                            }
                        }
                    }
                    if (ownCount >= count && !bShow)
                    {
                        bNeedRed = true;
                        redList.Add(new RedPointsDataManager.Red(RedType.FaBaoTransform, trans.m_id.ToString()));
                    }
                }
            }
            // Publishes the list even when it is empty.
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_FaBaoTransform, redList);
            return bNeedRed;
        }

        /// <summary>
        /// 检测法宝满级红点
        /// </summary>
        public void CheckRedPointLevelUp()
        {
            if (!OpenFunctionDefManager.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.FaBao, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                return;

            if (_faBaoInfo != null)
            {
                // Exp ratio example: 80 of 100 gives 0.8 and continues, while 120 of 100 clamps to
                // 1.0 and returns without publishing. A level definition for levelExp.id must
                // exist.
                Fa_bao_levelDef fbld = SingleInstance<Fa_bao_levelDefManager>.instance.GetDataByID(_faBaoInfo.levelExp.id);
                float exp = Math.Min(_faBaoInfo.levelExp.exp * 1.0f / fbld.m_need_exp, 1.0f);
                if (exp >= 1.0f)
                {
                    return;
                }
            }
            List<RedPointsDataManager.Red> redList = new List<RedPointsDataManager.Red>();
            // Global entry 163 holds comma-separated item ids. Each id found in the bag adds a red
            // point keyed by its goods definition id, and an id that fails to parse becomes 0.
            string[] faBaoItemIDs = SingleInstance<GlobalDefManager>.instance.GetDataByID(163).m_value.Split(',');
            foreach (string faBaoItem in faBaoItemIDs)
            {
                 int faBaoItemId;
                int.TryParse(faBaoItem, out faBaoItemId);
                GoodsDef def = GoodsDefManager.instance.GetDataByID(faBaoItemId);
                int number = ItemBagPack.Instance.GetItemNumber(faBaoItemId, Bag_Type.Bag);
                if (number > 0)
                {
                    redList.Add(new RedPointsDataManager.Red(RedType.FaBaoLevelUp, def.m_id.ToString()));
                }
            }
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_FaBaoLevelUp, redList);
        }

        /// <summary>
        /// 检测法宝升星红点
        /// </summary>
        public void CheckRedPointStarUp()
        {
            if (!OpenFunctionDefManager.Instance.CheckFunctionOpen(GameDefine.FunctionOpen.FaBao, MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.mInfo.Level, false))
                return;
            List<RedPointsDataManager.Red> redList = new List<RedPointsDataManager.Red>();
            if (_faBaoInfo != null)
            {
                // A missing star definition, or a level id below m_need_level, returns without
                // publishing. Otherwise a red point is added when GameDefine.CheckCost passes.
                // With no cached info an empty list is published.
                Fa_bao_starDef def = SingleInstance<Fa_bao_starDefManager>.instance.GetDataByID(_faBaoInfo.starId);
                if (def == null)
                    return;
                if (_faBaoInfo.levelExp.id < def.m_need_level)
                {
                    return;
                }
                else
                {
                    if(GameDefine.CheckCost(def.m_costs))
                    {
                        redList.Add(new RedPointsDataManager.Red(RedType.FaBaoStarUp, def.m_id.ToString()));
                    }
                }
            }
            
            BaseManager<RedPointsDataManager>.Instance.AddData(TrackPointType.C_FaBaoStarUp, redList);
        }

        /// <summary>
        /// transformId changes only when info is cached, but the main character is told to refresh
        /// whenever it exists.
        /// </summary>
        public void ReceiveTransformUp(int id)
        {
            if (_faBaoInfo != null)
            {
                _faBaoInfo.transformId = id;
            }
            if (MonoSingleInstanceDontDestroy<MainCharacterBase>.instance != null)
            {
                MonoSingleInstanceDontDestroy<MainCharacterBase>.instance.FaBaoChanged();
            }

        }

        public void ReqFaBaoSkillUnLock(int skillid)
        {
            FaBaoSkillUnLockRequest request = new FaBaoSkillUnLockRequest();
            request.skillId = skillid;
            TCPConnection.Instance.Send(MID.FaBaoSkillUnLockReq, request);
        }

        public void ReqFaBaoSkillUp(int skillid)
        {
            FaBaoSkillUpRequest request = new FaBaoSkillUpRequest();
            request.skillId = skillid;
            TCPConnection.Instance.Send(MID.FaBaoSkillUpReq, request);
        }

        /// <summary>
        /// Sends addid as the skill to put in, selectId as the skill taken out and gridId as the
        /// target grid, then logs all three.
        /// </summary>
        public void ReqFaBaoSkillUpdate(int addid)
        {
            FaBaoSkillUpdateRequest request = new FaBaoSkillUpdateRequest();
            request.skillIdPut = addid;
            request.skillIdOut = this.selectId;
            request.grid = gridId;
            TCPConnection.Instance.Send(MID.FaBaoSkillUpdateReq, request);
            DebugHelper.Log(addid + "  " + this.selectId + "  " + gridId, DebugTypeEnum.Base);
        }

        public void ReqSoulBeadUse(int itemModelId)
        {
            FaBaoSoulBeadUseRequest request = new FaBaoSoulBeadUseRequest();
            request.itemModelId = itemModelId;
            TCPConnection.Instance.Send(MID.FaBaoSoulBeadUseReq, request);
        }
        #endregion
    }
}
