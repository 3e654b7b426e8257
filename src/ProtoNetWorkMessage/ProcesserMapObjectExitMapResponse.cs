/*
 * Removes each object id the server says has left the map. If the current selection points at that
 * id, it is cleared. Any pending creation for the id is dropped from the enter-map caches, so a
 * later drain does not rebuild a departed object. Then the character is deleted.
 */
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network.NetWorkMessage;
using Util.Network;
using Game;
using SingleMode;

namespace ProtoNetWorkMessage
{
    public class ProcesserMapObjectExitMapResponse : ProcesserBase<MapObjectExitMapResponse, ProcesserMapObjectExitMapResponse>
    {
        public const int ID = 214006;

        public override void process()
        {
            int key, count;
            long id;
            count = m_ProtoObj.id.Count;
            for (int i = 0; i < count; i++)
            {
                key = i;
                id = m_ProtoObj.id[key];
                if (SingleInstance<GameGlobalData>.Instance.SelectCharacter != null && SingleInstance<GameGlobalData>.Instance.SelectCharacter.mInfoBase.ID == id)
                    SingleInstance<GameGlobalData>.Instance.SelectCharacter = null;

                ProcesserMapObjectEnterMapResponse.RemoveCache(id);
                BaseManager<CharacterManager>.instance.DelPerson(id);
            }
        }
    }
}
