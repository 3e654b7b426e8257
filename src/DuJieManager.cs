/*
 * Keeps the configuration id passed to Init so that Free can tear down per-id state: for id 108,
 * Free switches off the main character's spirit state. For other ids, Free does nothing.
 */
using UnityEngine;
using Util.SingleInstance;

public class DuJieManager : SingleInstance<DuJieManager>
{
    private int configId;
    private GameObject mainPlayer;
    private Transform modelTran;

    private FireController[] fireControlls;
    private WindController[] windControlls;
    private ThunderController[] thunderControlls;

    public DuJieManager()
    {

    }

    public void Init(int id)
    {
        configId = id;
        switch (id)
        {
            case 102:
                break;
            case 103:
            case 104:
            case 105:
                break;
            case 108:
                break;
        }
    }

    public void Free()
    {
        if (configId == 108)
        {
            // Skips the call when the main character has no mesh control.
            if (Game.MainCharacterBase.instance.meshControl)
            {
                Game.MainCharacterBase.instance.meshControl.SetSpiritState(false);
            }
        }
    }
}
