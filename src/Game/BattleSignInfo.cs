/*
 * Plain data record: battle sign type, type code, end time.
 */
using ProtoMessage;

namespace Game
{
    public class BattleSignInfo
    {
        public InhaulCableEnum battleSignType;

        public int type;
        public long endTime;
    }
}
