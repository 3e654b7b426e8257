/*
 * Wraps a guild member with a sort weight: 10 if online or 20 if offline, plus the numeric member
 * post. CompareTo orders members by that weight, ascending.
 */
using System;
using ProtoMessage;


namespace Game
{
    public class GuildMemberItem : IComparable<GuildMemberItem>
    {
        public GuildMember targetMember;
        public int weight;
        public GuildMemberItem(GuildMember member)
        {
            targetMember = member;
            weight = 0;
            //在线状态
            if (member.online_state)
            {
                weight += 10;
            }
            else
            {
                weight += 20;
            }
            //职务因素
            weight += (int)member.member_post;
        }

        public int CompareTo(GuildMemberItem other)
        {
            return this.weight.CompareTo(other.weight);
        }
    }
}
