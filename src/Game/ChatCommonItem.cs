/*
 * A chat entry holding sender info, text, voice URLs and duration; entries order by their time
 * value, and isVoice is true whenever web_url differs from "empty".
 */
using System;

namespace Game
{
    public class ChatCommonItem : IComparable<ChatCommonItem>
    {
        public Int64 time;
        public string label;
        public ProtoMessage.PersonInfo senderInfo = new ProtoMessage.PersonInfo();
        public string web_url = null;
        public string local_url = null;
        public int voiceTime = 0;

        public bool isVoice
        {
            get { return !web_url.Equals("empty"); }
            private set { }
        }

        public int CompareTo(ChatCommonItem other)
        {
            return time.CompareTo(other.time);
        }
    }
}
