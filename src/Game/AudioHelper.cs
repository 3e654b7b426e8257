/*
 * Static front end that turns game events into sound resource names and forwards them to the
 * AudioManager singleton. Each event method maps an enum value, or a sex and career pair, to a
 * fixed name through a switch. It then passes that name to PlaySFX or PlaySFXLoop, whose
 * empty-name check makes any unmapped case silent. The volume setters take a 0–100 scale and
 * convert it to the clamped 0–1 range that AudioManager expects, and the enable setters switch
 * whole channels on or off. The only state kept here is the timestamp used to throttle random
 * attack voices.
 */
using UnityEngine;
using Util;
using Util.Audio;
using Util.Resources;
using System;
using ProtoMessage;

namespace Game
{
    public class AudioHelper
    {
        /// <summary>
        /// 上次攻击发出声音时间
        /// </summary>
        static float timeLastSkillCast = 0;
        // 播放配置音乐
        public static void PlaySFXOneShot(AudioOneShotEvent e)
        {
            // Stays empty for any enum value without a case below, and PlaySFX(string) then
            // returns without playing anything.
            string name = string.Empty;
            switch (e)
            {
                case AudioOneShotEvent.角色升级:
                    name = "SE_SYS_Leveup_Hero";
                    break;
                case AudioOneShotEvent.技能升级:
                    name = "SE_SYS_Skill_Levelup";
                    break;
                case AudioOneShotEvent.按钮点击:
                    name = "SE_UI_Click";
                    break;
                case AudioOneShotEvent.关闭界面:
                    name = "SE_UI_WindowClose";
                    break;
                case AudioOneShotEvent.打开界面:
                    name = "SE_UI_WindowOpen";
                    break;
                case AudioOneShotEvent.成功:
                    name = "SE_SYS_Break_A_OK";
                    break;
                case AudioOneShotEvent.失败:
                    name = "SE_SYS_Break_A_NG";
                    break;
                case AudioOneShotEvent.穿戴装备:
                    name = "SE_SYS_Item_Equip";
                    break;
                case AudioOneShotEvent.脱下装备:
                    name = "SE_SYS_Item_Prop";
                    break;
                case AudioOneShotEvent.宠物升级:
                    name = "SE_SYS_Leveup_pet";
                    break;
                case AudioOneShotEvent.宝石镶嵌:
                    name = "SE_SYS_jewelset";
                    break;
                case AudioOneShotEvent.好友信息:
                    name = "SE_SYS_friendinfo";
                    break;
                case AudioOneShotEvent.获取银币:
                    name = "SE_SYS_getcoin";
                    break;
                case AudioOneShotEvent.机关开启:
                    name = "SE_SYS_openmachine_wuxing";
                    break;
                case AudioOneShotEvent.决斗开始:
                    name = "SE_SYS_duel";
                    break;
                case AudioOneShotEvent.科举答题成功:
                    name = "SE_SYS_answersuccess";
                    break;
                case AudioOneShotEvent.科举答题失败:
                    name = "SE_SYS_answerfail";
                    break;
                case AudioOneShotEvent.完成任务:
                    name = "SE_SYS_Missionaccomplished";
                    break;
                case AudioOneShotEvent.修元获取:
                    name = "SE_SYS_lingqihuoqu";
                    break;
                case AudioOneShotEvent.战斗力提升:
                    name = "SE_SYS_Ceup";
                    break;
                case AudioOneShotEvent.装备药水:
                    name = "SE_SYS_getpill";
                    break;
                case AudioOneShotEvent.主角复活:
                    name = "VO_Player_revive";
                    break;
                case AudioOneShotEvent.主角落地:
                    name = "ACT_land";
                    break;
                case AudioOneShotEvent.主角起飞:
                    name = "ACT_flystart";
                    break;
                case AudioOneShotEvent.受伤男A:
                    name = "VO_PlayerC_Hurt_1";
                    break;
                case AudioOneShotEvent.受伤男B:
                    name = "VO_PlayerC_Hurt_2";
                    break;
                case AudioOneShotEvent.受伤女A:
                    name = "VO_CiKe_F_Hurt_1";
                    break;
                case AudioOneShotEvent.受伤女B:
                    name = "VO_CiKe_F_Hurt_2";
                    break;
            }
            PlaySFX(name);
        }

        public static void PlaySFXLoop(AudioLoopEvent e)
        {
            // As in PlaySFXOneShot, an unmatched value leaves the name empty, and the string
            // overload ignores it, so whatever loop is already playing is left untouched.
            string name = string.Empty;
            switch (e)
            {
                case AudioLoopEvent.主角采矿:
                    name = "ACT_dig";
                    break;
                case AudioLoopEvent.主角采集:
                    name = "ACT_collect";
                    break;
                case AudioLoopEvent.主角飞行:
                    name = "ACT_fly";
                    break;
                case AudioLoopEvent.坐骑脚步声:
                    name = "VO_rideclop";
                    break;
                case AudioLoopEvent.步行脚步:
                    name = "VO_Player_footstep";
                    break;
            }
            // Resolves to the PlaySFXLoop(string) overload, not a recursive call, because the
            // argument is a string.
            PlaySFXLoop(name);
        }

        public static void StopSFXLoop()
        {
            AudioManager.instance.StopSFXLoop();
        }

        public static void StopSFX()
        {
            AudioManager.instance.StopSFX();
        }

        public static void StopTalk()
        {
            AudioManager.instance.StopTalk();
        }

        public static void PlayDeathSFX(Sex_Type sex)
        {
            // A sex value other than Man or Woman keeps the name empty, so no sound plays.
            string name = string.Empty;
            if (sex == Sex_Type.Man)
            {
                name = "VO_male_dead";
            }
            else if (sex == Sex_Type.Woman)
            {
                name = "VO_female_dead";
            }
            PlaySFX(name);
        }

        public static void PlayCreateRoleSFX(Sex_Type sex, Career_Type career)
        {
            // Only six sex and career pairs have a voice; any other pair, such as Man with
            // Controler or Woman with Warrior, leaves the name empty and plays nothing.
            string name = string.Empty;
            if (sex == Sex_Type.Man)
            {
                switch (career)
                {
                    case Career_Type.Warrior:
                        name = "VO_createrole_lishi_nan";
                        break;
                    case Career_Type.Assassin:
                        name = "VO_createrole_cike_nan";
                        break;
                    case Career_Type.Assist:
                        name = "VO_createrole_qinshi_nan";
                        break;
                }
            }
            else if (sex == Sex_Type.Woman)
            {
                switch (career)
                {
                    case Career_Type.Assassin:
                        name = "VO_createrole_cike_nv";
                        break;
                    case Career_Type.Assist:
                        name = "VO_createrole_qinshi_nv";
                        break;
                    case Career_Type.Controler:
                        name = "VO_createrole_fashi_nv";
                        break;
                }
            }
            PlaySFX(name);
        }


        /// <summary>
        /// 随机播放战斗声音   有冷却时间和播放几率
        /// </summary>
        /// <param name="sex"></param>
        public static void PlayRandomSkillCast(Sex_Type sex)
        {
            // Cooldown gate: returns until PERSON_VOICE_SKILL_CAST_COOLDOWN seconds have passed
            // since the last voice that actually played.
            if (Time.time - timeLastSkillCast < GameDefine.PERSON_VOICE_SKILL_CAST_COOLDOWN)
            {
                return;
            }
            // Roll in the range 0 to 1; the voice plays only when the roll is below
            // PERSON_VOICE_SKILL_CAST_RATE, so with a rate of 0.3 a roll of 0.25 plays and 0.4
            // does not.
            float rate = UnityEngine.Random.Range(0f, 1f);
            if (rate < GameDefine.PERSON_VOICE_SKILL_CAST_RATE)
            {
                // Set only on a successful roll, so failed rolls do not restart the cooldown and
                // the next call may try again immediately.
                timeLastSkillCast = Time.time;   //记录上次播放时间
                // Any sex other than Man, including values that are neither Man nor Woman, falls
                // through to the female voice.
                if (sex == Sex_Type.Man)
                {
                    PlaySFX("VO_PLAYER_M_ATTACK");
                }
                else
                {
                    PlaySFX("VO_PLAYER_F_ATTACK");
                }
            }
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="id">declare中的id</param>
        public static void PlaySFX(int id)
        {
            // Looks up the sound definition by table id and plays its m_name directly through
            // AudioManager, so the empty-name check of the string overload is not applied.
            MusicDef md = MusicDefManager.instance.GetDataByID(id);
            AudioManager.instance.PlaySFX(md.m_name);
        }

        /// <summary>
        /// 加载声音文件
        /// </summary>
        public static void LoadSfx(string name, Action<AudioClip> onLoadover)
        {
            // Only loads the clip and hands it to the callback; nothing is played here, and with a
            // null callback the loaded clip is not passed anywhere.
            ResourceManager.GetInstance().LoadAudioClip(name, (clip) =>
            {
                if (onLoadover != null)
                    onLoadover(clip);
            }, true);
        }

        public static void PlayTalk(AudioClip clip)
        {
            // Plays an already loaded clip with no resource lookup, unlike the string overload
            // below, which loads the clip first.
            AudioManager.instance.PlayTalk(clip);
        }

        public static void PlayTalk(string name)
        {
            AudioManager.instance.PlayTalk(name);
        }

        public static void PlaySFX(string name)
        {
            // Null or empty names, which the event mappers produce for unmapped cases, are dropped
            // here before they reach AudioManager.
            if (string.IsNullOrEmpty(name)) return;
            AudioManager.instance.PlaySFX(name);
        }

        public static void PlaySFXLoop(string name)
        {
            // Same guard as PlaySFX, so an empty name never stops or replaces the current loop.
            if (string.IsNullOrEmpty(name)) return;
            AudioManager.instance.PlaySFXLoop(name);
        }

        public static void PlayMusic(string musicName)
        {
            // No empty check here, because AudioManager.PlayMusic itself stops the music when the
            // name is null or empty.
            AudioManager.instance.PlayMusic(musicName);
        }

        //设置音乐音量
        public static void SetMusicVol(float vol)
        {
            // The input is on a 0–100 scale: 50 becomes 0.5, while 150 and -10 are clamped to 1
            // and 0. AudioManager then scales the result again for this channel.
            AudioManager.GetInstance().SetMusicVolume(Mathf.Clamp01(vol * 0.01f));
        }

        //设置音效音量
        public static void SetSFXVol(float vol)
        {
            // Same 0–100 conversion; AudioManager applies the result to both the one-shot and the
            // looping effect sources.
            AudioManager.GetInstance().SetSFXVolume(Mathf.Clamp01(vol * 0.01f));
        }

        public static void SetTalkVol(float vol)
        {
            // Same conversion; AudioManager applies voice volume without any further scaling.
            AudioManager.GetInstance().SetTalkVolume(Mathf.Clamp01(vol * 0.01f));
        }
        //是否播放音乐
        public static void SetIsPlayMusic(bool b)
        {
            // Toggles the enabled flag of the BGM source; its assigned clip and volume are left as
            // they are.
            AudioManager.instance.SetMusicEnable(b);
        }
        //是否播放音效
        public static void SetIsPlaySFX(bool b)
        {
            // Covers the one-shot and the looping effect sources together.
            AudioManager.instance.SetSFXEnable(b);
        }

        public static void SetIsTalkSFX(bool b)
        {
            AudioManager.instance.SetTalkEnable(b);
        }
    }
}
