/*
 * Serves UI text from a JSON resource named "strings", loaded once when the singleton is first
 * built. GetString and getArray read a value or a string array by key through JsonHelp. Each array
 * property reads its fixed key again on every access. The Get…Name helpers map a game value to a
 * position in one of those arrays and return an empty string when there is no entry.
 */
using Util.SingleInstance;
using LitJson;
using CloudVoiceVideoTroops;
using UnityEngine;
using ProtoMessage;

namespace Game
{
    public class StringMananger : SingleInstance<StringMananger>
    {
        private JsonData jsonData;

        public StringMananger()
        {
            
            // Resources.Load yields null when the asset is missing or is not a TextAsset, and
            // reading asset.text would then throw. The resource must therefore exist before the
            // first use.
            TextAsset asset = UnityEngine.Resources.Load("strings") as TextAsset;
            jsonData = JsonMapper.ToObject(asset.text);
        }

        /// <summary>
        /// 用于获取配表中的一个数据
        /// </summary>
        /// <param name="key">key</param>
        public string GetString(string key)
        {
            return JsonHelp.getStringValue(jsonData, key);
        }
        /// <summary>
        /// 用于获取配表中的数据组
        /// </summary>
        public string[] getArray(string key)
        {
            return JsonHelp.getArrayValue(jsonData, key);
        }

        /// <summary>
        /// Not cached: every access parses the array again through getArray.
        /// </summary>
        public string[] m_qualitysStr
        {
            get
            {
                return this.getArray("10000");
            }
        }

        public string[] s_parts_name
        {
            get {
                return this.getArray("10001");
            }
        }
        /// <summary>
        /// 获取部位名称
        /// </summary>
        public string GetPartsName(int slot)
        {
            // Reads go through the singleton instance rather than this object. Slots outside the
            // array give an empty string; for example, slot 5 in a five-name array gives "".
            if (slot >= Util.SingleInstance.SingleInstance<StringMananger>.instance.s_parts_name.Length || slot < 0)
            {
                return string.Empty;
            }

            return Util.SingleInstance.SingleInstance<StringMananger>.instance.s_parts_name[slot];
        }

        public string[] WeeksString
        {
            get
            {
                return this.getArray("10002");
            }
        }

        public string[] s_career_name
        {
            get
            {
                return this.getArray("10003");
            }
        }

        public string[] s_career_filter_name
        {
            get
            {
                return this.getArray("10004");
            }
        }

        public string GetCareerName(Career_Type type)
        {
            string name = string.Empty;

            // The enum value is used directly as the index, so Career_Type order must match the
            // array order.
            int index = (int)type;
            if (index >= 0 && index < s_career_name.Length)
            {
                name = s_career_name[index];
            }
            return name;
        }

        public string[] guildBuildingName
        {
            get
            {
                return this.getArray("10005");
            }
        }

        public string GetGuildBuildingName(int type)
        {
            string name = string.Empty;
            // Only these five build types are read, each using its own value as the index, so the
            // array needs an entry at each of those values. Any other type gives an empty string.
            switch (type)
            {
                case (int)GuildBuildType.BUIL_VILLAGE:
                case (int)GuildBuildType.BUIL_ASTALTER:
                case (int)GuildBuildType.BUIL_TOWER:
                case (int)GuildBuildType.BUIL_GAIN:
                case (int)GuildBuildType.BUIL_SMITHY:
                    name = SingleInstance<StringMananger>.instance.guildBuildingName[type];
                    break;
                default:
                    break;
            }

            return name;
        }

        public string[] guildPostName
        {
            get
            {
                return this.getArray("10006");
            }
        }
        
        public string GetGuildPostName(GuildPost post)
        {
            string name = string.Empty;
            // The three posts map to fixed positions 0, 1 and 2; any other post gives an empty
            // string.
            switch (post)
            {
                case GuildPost.UNIONBADGE:
                    name = guildPostName[0];
                    break;
                case GuildPost.UNIONPROBADGE:
                    name = guildPostName[1];
                    break;
                case GuildPost.UNIONMEMBER:
                    name = guildPostName[2];
                    break;
                default:
                    break;
            }

            return name;
        }

        public string[] qualityName
        {
            get
            {
                return this.getArray("10007");
            }
        }

        public string GetQualityName(int quality)
        {
            string name = string.Empty;
            // Only qualities 0, 2 and 4 have names, stored at positions 0, 1 and 2. For example,
            // quality 4 reads qualityName[2], and quality 1 gives an empty string.
            switch (quality)
            {
                case 0:
                    name = qualityName[0];
                    break;
                case 2:
                    name = qualityName[1];
                    break;
                case 4:
                    name = qualityName[2];
                    break;
                default:
                    break;
            }
            return name;
        }

        public string[] secondaryTitle
        {
            get
            {
                return this.getArray("10008");
            }
        }

        public void GetSecondaryTitle(int type, out string title, out string iconName)
        {
            title = string.Empty;
            iconName = string.Empty;
            // Types 1 to 7 index secondaryTitle directly, so the array needs at least eight
            // entries, and this method never reads position 0. Types 1 to 4 also set an icon
            // sprite name; types 5 to 7 leave it empty. Any other type leaves both outputs empty.
            switch (type)
            {
                case 1:
                    title = secondaryTitle[type];
                    iconName = "text_czts_wakuang";
                    break;
                case 2:
                    title = secondaryTitle[type];
                    iconName = "text_czts_diaoyu";
                    break;
                case 3:
                    title = secondaryTitle[type];
                    iconName = "text_czts_bulie";
                    break;
                case 4:
                    title = secondaryTitle[type];
                    iconName = "text_czts_caizhai";
                    break;
                case 5:
                    title = secondaryTitle[type];
                    iconName = string.Empty;
                    break;
                case 6:
                    title = secondaryTitle[type];
                    iconName = string.Empty;
                    break;
                case 7:
                    title = secondaryTitle[type];
                    iconName = string.Empty;
                    break;
            }
        }

        public string[] itemTypeContent
        {
            get
            {
                return this.getArray("10009");
            }
        }
    }
}
