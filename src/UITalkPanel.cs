/*
 * Dialogue panel that shows the current line of TalkScene.scene, with the player and NPC models
 * posed at the left and right anchors. OnShow and Next call DoShowString for each line. When
 * IsAutoHide is set, they then restart a once-per-second countdown that calls Next when it runs
 * out. After the last line, Next stops the talk audio, hides the panel, releases the scene and
 * raises Show_Talk false. Skip ends at once without that audio stop, and ClickCheck stays off from
 * OnShow until OnHide.
 */
using Game;
using UIFrameWork;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Util;
using Util.SingleInstance;
using Util.Resources;
using Util.DebugTools;
using System.Text.RegularExpressions;

/// <summary>
/// 对话界面
/// </summary>
public class UITalkPanel : UIFrameWork.UIBase
{
    /// <summary>
    /// 对话内容
    /// </summary>
    [SerializeField]
    private Text m_talkingText;

    [SerializeField]
    private Transform m_leftPos;

    [SerializeField]
    private Transform m_left;

    [SerializeField]
    private Transform m_rightPos;
    [SerializeField]
    private Transform m_right;

    [SerializeField]
    private Text m_leftName;
    [SerializeField]
    private Text m_rightName;

    [SerializeField]
    private Text m_CountDown;

    /// <summary>
    /// Reset to 0 for each new line and raised by NextString.
    /// </summary>
    private int m_index;
    /// <summary>
    /// npcid
    /// </summary>
    private int m_npcid;

    /// <summary>
    /// Holds the last NPC offset used; an NPC with no offset resets it to this default.
    /// </summary>
    private Vector3 npcPos = new Vector3(0f, -165f, 800f);
    /// <summary>
    /// 对话方 0玩家 1npc1 2npc2 3玩家和npc 4关闭全部
    /// </summary>
    public enum Talk_Side { Main_Player = 0, Left_Side = 1, Right_Side = 2, Two_Side = 3,None=4 }

    /// <summary>
    /// When true, each line advances by itself after its countdown.
    /// </summary>
    public bool IsAutoHide = true;
    /// <summary>
    /// Cached player model, built once by ShowPlayer and reused on later lines.
    /// </summary>
    private GameObject mainPlayer;
    public override void OnLoaded()
    {
    }
    public override void PreShow(UIBase _pre_ui, params object[] _args)
    {
    }
    /// <summary>
    /// 显示
    /// </summary>
    public override void OnShow(UIBase _pre_ui, params object[] _args)
    {
        ClickCheck.instance.NeedCheck = false;

        DoShowString();

        GameEventManager.instance.OnEvent<bool>(GameEventEnum.Show_Talk, true);

        if (IsAutoHide)
        {
            // Stopping every coroutine first means only one countdown chain is left to call Next.
            StopAllCoroutines();
            StartCoroutine(CountDown(TalkScene.scene.CurTalkTime));
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void OnHide(UIBase _next_ui)
    {
        ClickCheck.instance.NeedCheck = true;
    }
    /// <summary>
    /// Each step shows the number, waits a second, then starts a new coroutine with one less.
    /// Starting from 3, the panel shows 3, 2, 1 and 0, and Next runs about four seconds in.
    /// </summary>
    IEnumerator CountDown(int duration)
    {
        m_CountDown.text = duration.ToString();
        yield return new WaitForSeconds(1f);
        if (duration <= 0)
        {
            StopCoroutine(CountDown(duration));
            m_CountDown.text = string.Empty;
            Next();
        }
        else
            StartCoroutine(CountDown(duration - 1));
    }
    /// <summary>
    /// 跳过
    /// </summary>
    public void Skip()
    {
        HideSelf();
        TalkScene.scene.Release();

        GameEventManager.instance.OnEvent<bool>(GameEventEnum.Show_Talk, false);
    }

    public void SkipOneStep()
    {
    }
    /// <summary>
    /// 点击下一句话
    /// </summary>
    public void Next()
    {
        // Each new line restarts the countdown from its own duration.
        if (TalkScene.scene.HaveNext())
        {
            TalkScene.scene.ToNext();

            DoShowString();

            if (IsAutoHide)
            {
                StopAllCoroutines();
                StartCoroutine(CountDown(TalkScene.scene.CurTalkTime));
            }
        }
        else
        {
            AudioHelper.StopTalk();
            HideSelf();
            TalkScene.scene.Release();

            GameEventManager.instance.OnEvent<bool>(GameEventEnum.Show_Talk, false);
        }
    }

    public void NextString()
    {
        m_index++;
    }
    /// <summary>
    /// The pattern accepts an optional sign, digits and an optional dot, so an all-digit line such
    /// as "50010456" is looked up as a language id.
    /// </summary>
    public static bool IsNumeric(string value)
    {
        return Regex.IsMatch(value, @"^[+-]?\d*[.]?\d*$");
    }

    /// <summary>
    /// 显示对话
    /// </summary>
    private void DoShowString()
    {
        // Any exception in this method is caught and ignored, so the panel stays as far as it had
        // got.
        try
        {
            string curString = TalkScene.scene.CurTalkingString;
            if (IsNumeric(curString))
            {
                m_talkingText.text = Util.Helper.GetLanguage(int.Parse(curString));
            }
            else
            {
                m_talkingText.text = curString;
            }

            m_index = 0;
            m_npcid = TalkScene.scene.CurNpcID;

            int type = TalkScene.scene.CurType;

            string model = string.Empty;
            string npcName = string.Empty;
            float npcScale = 1f;
            // NPC data is used only when both the NPC id and the side type are positive; otherwise
            // the name, mesh and scale come from the scene itself.
            if (m_npcid > 0 && type > 0)
            {
                var npcDef = Util.SingleInstance.SingleInstance<NpcDefManager>.instance.GetDataByID(m_npcid);
                if (npcDef != null)
                {
                    npcScale = npcDef.m_panel_scale;
                    model = npcDef.m_mesh;
                    npcName = npcDef.m_name;
                    if (!string.IsNullOrEmpty(npcDef.m_panel_offset))
                    {
                        // An NPC with its own offset uses it; others fall back to the default
                        // position.
                        npcPos = Helper.StringToV3(npcDef.m_panel_offset);
                    }
                    else
                    {
                        npcPos = new Vector3(0f, -165f, 800f);
                    }
                }
            }
            else
            {
                // On this path npcPos keeps whatever the previous line left in it.
                npcName = TalkScene.scene.name;
                model = TalkScene.scene.CurMeshName;
                npcScale = TalkScene.scene.CurScale;
                if (string.IsNullOrEmpty(npcName))
                {
                    m_rightName.text = string.Empty;
                }
                // Without a model, the method returns before the side layout and the audio, so the
                // previous line's models and names stay except for the right name cleared above.
                if (string.IsNullOrEmpty(model))
                {
                    return;
                }
            }

            switch (type)
            {
                case (int)Talk_Side.Main_Player:
                    m_left.gameObject.SetActive(true);
                    m_right.gameObject.SetActive(false);

                    m_leftName.text = string.Empty;
                    m_rightName.text = string.Empty;

                    ShowPlayer(m_leftPos, GameDefine.LayerDefine.TalkCharacterLayer);

                    break;
                case (int)Talk_Side.Left_Side:
                    m_left.gameObject.SetActive(true);
                    m_right.gameObject.SetActive(false);

                    m_leftName.text = npcName;
                    m_rightName.text = string.Empty;

                    ShowNpc(model, m_leftPos, GameDefine.LayerDefine.TalkCharacterLayer, npcPos, npcScale);
                    break;
                case (int)Talk_Side.Right_Side:
                    m_left.gameObject.SetActive(false);
                    m_right.gameObject.SetActive(true);

                    m_leftName.text = string.Empty;
                    m_rightName.text = npcName;

                    ShowNpc(model, m_rightPos, GameDefine.LayerDefine.TalkCharacterLayer, npcPos, npcScale);
                    break;
                case (int)Talk_Side.Two_Side:
                    m_left.gameObject.SetActive(true);
                    m_right.gameObject.SetActive(true);

                    m_leftName.text = string.Empty;
                    m_rightName.text = npcName;

                    ShowPlayer(m_leftPos, GameDefine.LayerDefine.TalkCharacterLayer);
                    ShowNpc(model, m_rightPos, GameDefine.LayerDefine.TalkCharacterLayer, npcPos, npcScale);
                    break;
                case (int)Talk_Side.None:
                    m_left.gameObject.SetActive(false);
                    m_right.gameObject.SetActive(false);

                    m_leftName.text = string.Empty;
                    m_rightName.text = string.Empty;
                    break;
            }

            // The previous voice line is stopped first so it does not overlap the new one.
            AudioHelper.StopTalk();
            AudioHelper.PlayTalk(TalkScene.scene.CurAudioClipName);
        }
        catch
        {
        }
    }

    /// <summary>
    /// 显示玩家
    /// </summary>
    /// <param name="modelTran"></param>
    /// <param name="layer"></param>
    private void ShowPlayer(Transform modelTran, GameDefine.LayerDefine layer)
    {
        // A destroyed model also compares equal to null in Unity, so after ShowNpc clears the left
        // anchor for a Left_Side line, the player model is built again.
        if (mainPlayer == null)
        {
            var childList = Helper.GetChildTransform(modelTran);
            foreach (var child in childList)
            {
                GameObject.Destroy(child.gameObject);
            }
            childList.Clear();
            // This local hides the field: inside the callback, mainPlayer means the character and
            // this.mainPlayer means the cached model.
            var mainPlayer = MainCharacterBase.instance;
            GameDefine.GetCharacterMesh(mainPlayer.mInfo.m_career, mainPlayer.mInfo.m_sex, mainPlayer.mInfo.WeaponUpLevel, mainPlayer.mInfo.IntensifyAwaken, 30, mainPlayer.mInfo.Fashion, mainPlayer.mInfo.WeaponID, 0, (go) =>
            {
                UITools.AddModelShaderAdapter(go);


                this.mainPlayer = go;
                this.mainPlayer.transform.SetParent(modelTran);
                this.mainPlayer.transform.localEulerAngles = Vector3.zero;
                this.mainPlayer.transform.localPosition = Vector3.zero;
                this.mainPlayer.transform.localScale = Vector3.one;

                var fashionSizeDef = SingleInstance<Ui_fashion_sizeDefManager>.instance.GetDataByID(mainPlayer.mInfo.FashionSizeId);
                // With no size row for the current fashion, a fixed pose is used: position (15,
                // -180, 1000), turned 180 degrees and scaled 131.
                if (fashionSizeDef == null)
                {
                    modelTran.transform.localPosition = new Vector3(15f, -180f, 1000f);
                    modelTran.transform.localEulerAngles = new Vector3(0, 180, 0);
                    modelTran.transform.localScale = Vector3.one * 131;
                }
                else
                {
                    // Position, rotation and scale are each read as "x,y,z" strings, for example
                    // "15,-180,1000".
                    var ArrPosition = fashionSizeDef.m_position.Split(',');
                    var position = new Vector3(float.Parse(ArrPosition[0]), float.Parse(ArrPosition[1]), float.Parse(ArrPosition[2]));

                    var ArrRotation = fashionSizeDef.m_rotation.Split(',');
                    var rotation = new Vector3(float.Parse(ArrRotation[0]), float.Parse(ArrRotation[1]), float.Parse(ArrRotation[2]));

                    var ArrScale = fashionSizeDef.m_scale.Split(',');
                    var scale = new Vector3(float.Parse(ArrScale[0]), float.Parse(ArrScale[1]), float.Parse(ArrScale[2]));

                    modelTran.transform.localEulerAngles = rotation;
                    modelTran.transform.localPosition = position;
                    modelTran.transform.localScale = scale;
                }
            });
        }
        else
        {
            mainPlayer.SetActive(true);
        }
    }

    private void ShowNpc(string m_resName, Transform modelTran, GameDefine.LayerDefine layer, Vector3 pos, float scale = 1f)
    {
        // A zero or negative scale falls back to 1.
        if (scale < Mathf.Epsilon)
        {
            scale = 1f;
        }

        // The anchor's old children are destroyed before the load, so the new model replaces
        // whatever was shown there.
        var childList = Helper.GetChildTransform(modelTran);
        foreach (var child in childList)
        {
            GameObject.Destroy(child.gameObject);
        }
        childList.Clear();

        SingleInstance<ResourceManager>.GetInstance().LoadGameObject(m_resName, (go) =>
        {
            if (go == null)
            {
                DebugHelper.LogError("res not have " + m_resName, DebugTypeEnum.Base);
                return;
            }
            var gameObj = GameObject.Instantiate<GameObject>(go);
            gameObj.transform.SetParent(modelTran);
            gameObj.transform.localPosition = Vector3.zero;
            // The model's own scale sits inside the anchor's 100 scale; an NPC scale of 1.2 gives
            // 1.2 locally and 120 relative to the anchor's parent.
            gameObj.transform.localScale = Vector3.one * scale;
            gameObj.transform.localEulerAngles = Vector3.one;

            modelTran.transform.localPosition = pos;
            modelTran.transform.localEulerAngles = new Vector3(0, 180, 0);
            modelTran.transform.localScale = Vector3.one * 100f;

            // The layer is set on the root and on every descendant, so the whole model is in the
            // talk character layer.
            gameObj.gameObject.layer = (int)layer;
            foreach (var item in gameObj.GetComponentsInChildren<Transform>())
            {
                item.gameObject.layer = (int)layer;
            }

        }, true);
    }
}
