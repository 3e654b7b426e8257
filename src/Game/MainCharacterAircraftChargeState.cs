/*
 * Declares an aircraft charge state with an empty constructor and no overrides of
 * MainCharacterStatesBase.
 */
namespace Game
{
    public class MainCharacterAircraftChargeState : MainCharacterStatesBase{
        public MainCharacterAircraftChargeState() {

        }
    }
}
