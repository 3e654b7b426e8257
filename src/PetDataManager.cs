/*
 * Empty manager whose constructor and lifecycle overrides do nothing.
 */
using ProtoMessage;
using Util;
using Util.Network;

public class PetDataManager : BaseManager<PetDataManager>
{
    public PetDataManager()
    {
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
}
