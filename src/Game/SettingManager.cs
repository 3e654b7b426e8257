/*
 * Stores game settings as PlayerPrefs integers keyed by Setting_Type names, and applies them to
 * Unity quality levels and AudioHelper. The settings cover graphics quality, the visible player
 * cap, audio switches and volumes, notification and camera toggles, and camera speed. Each getter
 * reads through GetSys, which supplies a per-type default when nothing is stored. Each setter
 * applies its side effect, then writes through SetSys, which saves prefs at once; booleans are
 * stored as 1 or 0. InitSetting pushes the stored or default values into the engine and audio
 * system, and loads the cached player cap that the MaxShowNum setter compares against.
 */
using UnityEngine;
using Util;
using Util.SingleInstance;

namespace Game
{
    public class SettingManager : BaseManager<SettingManager>
    {
        private int quality;
        private int maxShowNum;
        private bool bCloseBgAudio = false;
        private bool bCloseAudio = false;
        private bool bCloseTalkAudio = false;
        private int audioBgVolume;
        private int audioVolume;
        private int audioTalkVolume;
        private bool bFriendLetter = false;
        private bool bSystemInfo = false;
        private bool bFarSight = false;
        private bool bAutoSight = false;
        private bool bWingSight = false;
        private int cameraMoveSpeed;
        public override void Dispose()
        {
        }

        public override void Free()
        {
        }

        public override void Init()
        {
            
        }

        /// <summary>
        /// There is no change check here: every assignment reapplies the Unity quality level, may
        /// raise the change event again, and rewrites prefs, even when the value equals the stored
        /// one.
        /// </summary>
        public int Quality
        {
            get
            {
                return GetSys(Setting_Type.Quality);
            }

            set
            {
                SetQuality(value);
                SetSys(Setting_Type.Quality, value);
                quality = value;
            }
        }

        public int MaxShowNum
        {
            get
            {
                return GetSys(Setting_Type.MaxPlayerShow);
            }

            set
            {
                // Compares against the cached field rather than prefs; InitSetting loads it, and
                // before that it is 0, so assigning 0 then would neither fire the event nor save.
                if (value != maxShowNum)
                {
                    maxShowNum = value;
                    SingleInstance<GameEventManager>.Instance.OnEvent<int>(GameEventEnum.Game_Player_Num_Change, value);
                    SetSys(Setting_Type.MaxPlayerShow, value);

                }
            }
        }

        public bool IsCloseBgAudio
        {
            get
            {
                // Any stored value other than 1 reads as false; with no key, the default 0 means
                // background music plays.
                return GetSys(Setting_Type.CloseBgAudio) == 1 ? true : false;
            }

            set
            {
                // Compared against the stored flag, since bCloseBgAudio starts false and is never
                // loaded.
                if (value != IsCloseBgAudio)
                {
                    bCloseBgAudio = value;
                    // AudioHelper takes a play flag, so the close flag is inverted: closing sets
                    // music play to false.
                    AudioHelper.SetIsPlayMusic(!value);
                    SetSys(Setting_Type.CloseBgAudio, value == true ? 1 : 0);
                }
            }
        }
        public bool IsCloseAudio
        {
            get
            {
                return GetSys(Setting_Type.CloseAudio) == 1 ? true : false;

            }

            set
            {
                // Because the comparison uses the stored flag, setting the current value again
                // neither calls AudioHelper nor writes prefs.
                if (value != IsCloseAudio)
                {
                    bCloseAudio = value;
                    AudioHelper.SetIsPlaySFX(!value);

                    SetSys(Setting_Type.CloseAudio, value == true ? 1 : 0);
                }
            }
        }
        public bool IsCloseTalkAudio
        {
            get
            {
                return GetSys(Setting_Type.CloseTalkAudio) == 1 ? true : false;

            }

            set
            {
                if (value != IsCloseTalkAudio)
                {
                    bCloseTalkAudio = value;
                    AudioHelper.SetIsTalkSFX(!value);

                    SetSys(Setting_Type.CloseTalkAudio, value == true ? 1 : 0);
                }
            }
        }
        public int AudioBgVolume
        {
            get
            {
                return GetSys(Setting_Type.AudioBgVolume);
            }

            set
            {
                // Compared against the stored volume, since audioBgVolume starts at 0 and is not
                // loaded.
                if (value != AudioBgVolume)
                {
                    audioBgVolume = value;
                    AudioHelper.SetMusicVol(value);
                    SetSys(Setting_Type.AudioBgVolume, value);
                }
            }
        }
        public int AudioVolume
        {
            get
            {
                return GetSys(Setting_Type.AudioVolume);
            }

            set
            {
                if (value != AudioVolume)
                {
                    audioVolume = value;
                    AudioHelper.SetSFXVol(value);

                    SetSys(Setting_Type.AudioVolume, value);
                }
            }
        }
        public int AudioTalkVolume
        {
            get
            {
                return GetSys(Setting_Type.AudioTalkVolume);
            }

            set
            {
                if (value != AudioTalkVolume)
                {
                    audioTalkVolume = value;
                    AudioHelper.SetTalkVol(value);
                    SetSys(Setting_Type.AudioTalkVolume, value);
                }
            }
        }
        public bool IsFriendLetter
        {
            get
            {
                return GetSys(Setting_Type.FriendLetter) == 1 ? true : false;

            }

            set
            {
                if (value != IsFriendLetter)
                {
                    bFriendLetter = value;

                    SetSys(Setting_Type.FriendLetter, value == true ? 1 : 0);
                }
            }
        }
        public bool IsSystemInfo
        {
            get
            {
                return GetSys(Setting_Type.SystemInfo) == 1 ? true : false;

            }

            set
            {
                if (value != IsSystemInfo)
                {
                    bSystemInfo = value;

                    SetSys(Setting_Type.SystemInfo, value == true ? 1 : 0);
                }
            }
        }
        /// <summary>
        /// Reads and writes the FarSight key, so this property and any code using
        /// Setting_Type.FarSight share one stored flag.
        /// </summary>
        public bool IsLockSight
        {
            get
            {
                return GetSys(Setting_Type.FarSight) == 1 ? true : false;

            }

            set
            {
                if (value != IsLockSight)
                {
                    bFarSight = value;

                    SetSys(Setting_Type.FarSight, value == true ? 1 : 0);
                }
            }
        }
        public bool IsAutoSight
        {
            get
            {
                return GetSys(Setting_Type.AutoSight) == 1 ? true : false;

            }

            set
            {
                if (value != IsAutoSight)
                {
                    bAutoSight = value;

                    SetSys(Setting_Type.AutoSight, value == true ? 1 : 0);
                }
            }
        }
        public bool IsWingSight
        {
            get
            {
                // WingSight defaults to 1 in GetSys, so this reads true until the player turns it
                // off.
                return GetSys(Setting_Type.WingSight) == 1 ? true : false;
            }

            set
            {
                if (value != IsWingSight)
                {
                    bWingSight = value;


                    SetSys(Setting_Type.WingSight, value == true ? 1 : 0);
                }
            }
        }
        public int CameraMoveSpeed
        {
            get
            {
                return GetSys(Setting_Type.CameraMoveSpeed);
            }

            set
            {
                if (value != CameraMoveSpeed)
                {
                    cameraMoveSpeed = value;
                    SetSys(Setting_Type.CameraMoveSpeed, value);
                }
            }
        }



        /// <summary>
        /// The setters skip values equal to the stored ones, so they could not push these into
        /// AudioHelper; the helper is called directly instead. On a first run every volume is 100
        /// and all three audio channels play.
        /// </summary>
        public void InitSetting()
        {
            SetQuality(Quality);
            AudioHelper.SetIsPlayMusic(!IsCloseBgAudio);
            AudioHelper.SetIsPlaySFX(!IsCloseAudio);
            AudioHelper.SetIsTalkSFX(!IsCloseTalkAudio);
            AudioHelper.SetMusicVol(AudioBgVolume);
            AudioHelper.SetSFXVol(AudioVolume);
            AudioHelper.SetTalkVol(AudioTalkVolume);
            // Seeds the cache that the MaxShowNum setter compares against.
            maxShowNum = GetSys(Setting_Type.MaxPlayerShow);
            // Logs the graphics memory size that AutoCheckQuality uses to pick the default
            // quality.
            Debug.Log("当前Gpu显存大小：" + SystemInfo.graphicsMemorySize);
        }


        /// <summary>
        /// Sets the Unity quality index, then raises Update_ChangeQuality only for indices 0, 2 and
        /// 4, mapped to Fast, Good and Perfect; any other index changes the engine level without an
        /// event. Example: 2 sets level 2 and sends Good.
        /// </summary>
        public void SetQuality(int value)
        {

            QualitySettings.SetQualityLevel(value);
            switch (value)
            {
                case 0:
                    SingleInstance<GameEventManager>.instance.OnEvent<MyQuaLityLevel>(GameEventEnum.Update_ChangeQuality, MyQuaLityLevel.Fast);
                    break;
                case 2:
                    SingleInstance<GameEventManager>.instance.OnEvent<MyQuaLityLevel>(GameEventEnum.Update_ChangeQuality, MyQuaLityLevel.Good);
                    break;
                case 4:
                    SingleInstance<GameEventManager>.instance.OnEvent<MyQuaLityLevel>(GameEventEnum.Update_ChangeQuality, MyQuaLityLevel.Perfect);
                    break;
            }
        }

        /// <summary>
        /// The enum member's name is the prefs key, e.g. Setting_Type.AudioVolume is stored under
        /// "AudioVolume"; Save runs on every call, so each changed setting is written out at once.
        /// </summary>
        public void SetSys(Setting_Type type , int value)
        {
            PlayerPrefs.SetInt(type.ToString(), value);
            PlayerPrefs.Save();
        }
        /// <summary>
        /// Returns the stored int, or a per-type default when the key is absent: quality from
        /// AutoCheckQuality, 30 players shown, 100 for the three volumes and camera speed, 1 for
        /// WingSight, and 0 for every other type, so the remaining toggles start off.
        /// </summary>
        public int GetSys (Setting_Type type)
        {
            int defaultValue = 0;
            switch (type)
            {
                case Setting_Type.Quality:
                    // Evaluated only in the Quality case; the detected level's int value becomes
                    // the default quality index.
                    defaultValue =(int) AutoCheckQuality();
                    break;
                case Setting_Type.MaxPlayerShow:
                    defaultValue = 30;
                    break;

                case Setting_Type.AudioBgVolume:
                    defaultValue = 100;
                    break;
                case Setting_Type.AudioVolume:
                    defaultValue = 100;
                    break;

                case Setting_Type.CameraMoveSpeed:
                    defaultValue = 100;
                    break;
                case Setting_Type.AudioTalkVolume:
                    defaultValue = 100;
                    break;
                case Setting_Type.WingSight:
                    defaultValue = 1;
                    break;
                default:
                    break;
            }
            return   PlayerPrefs.GetInt(type.ToString(), defaultValue);
        }

        /// <summary>
        /// Picks a default from graphics memory in megabytes: under 512 is Fast, 512 to 1536
        /// inclusive is Simple, and above 1536 is Beautiful. Example: 1024 gives Simple and 2048
        /// gives Beautiful. The three ranges cover every int, so the last return only satisfies the
        /// compiler.
        /// </summary>
        public QualityLevel AutoCheckQuality()
        {
            if (SystemInfo.graphicsMemorySize < 512)
            {
                return QualityLevel.Fast;
            }
            else if ((SystemInfo.graphicsMemorySize >= 512) && (SystemInfo.graphicsMemorySize <= 1536))
            {
                return QualityLevel.Simple;
            }
            else if (SystemInfo.graphicsMemorySize > 1536)
            {
                return QualityLevel.Beautiful;
            }
            return QualityLevel.Simple;

        }



        /// <summary>
        /// Member names are the PlayerPrefs keys, so renaming one loses its stored value, while
        /// reordering members keeps stored values.
        /// </summary>
        public enum Setting_Type
        {
        Quality,
        MaxPlayerShow,
        CloseBgAudio ,
        CloseAudio ,
        AudioBgVolume ,
        AudioVolume ,
        FriendLetter ,
        SystemInfo ,
        FarSight ,
        AutoSight ,
        CameraMoveSpeed,
        AudioTalkVolume,
        CloseTalkAudio,
        WingSight,
    }



        /// <summary>
        /// Payload of the Update_ChangeQuality event raised by SetQuality.
        /// </summary>
        public enum MyQuaLityLevel
        {
        Fast,
        Good,
        Perfect
    }



    }




}
