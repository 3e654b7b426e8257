/*
 * Gives the whole BoundaryCrossResponse to PlayerManager.ReceiveBoundaryCross, then raises
 * Boundary_IsCross with only its id.
 */
using Google.Protobuf.Collections;
using ProtoMessage;
using Util;
using Util.SingleInstance;
using Util.Network;
using Util.Network.NetWorkMessage;
using Game;

namespace ProtoNetWorkMessage
{
    public class Processer_BoundaryCrossResponse : ProcesserBase<BoundaryCrossResponse, Processer_BoundaryCrossResponse>
    {
        public const int ID = 234105;

        public Processer_BoundaryCrossResponse()
        {

        }
        public override void process()
        {
            BaseManager<PlayerManager>.Instance.ReceiveBoundaryCross(m_ProtoObj);
            // Listeners get just the id, so any other field must be read from PlayerManager,
            // updated on the line above.
            SingleInstance<GameEventManager>.Instance.OnEvent(GameEventEnum.Boundary_IsCross, m_ProtoObj.id);
        }
    }
}
