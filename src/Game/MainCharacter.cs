/*
 * Declares the main character as a persistent singleton over MainCharacterBase.
 */
using Util.SingleInstance;

namespace Game
{
    public class MainCharacter : MonoSingleInstanceDontDestroy<MainCharacterBase>
    {
    }
}
