/*
 * Adds a one-based place number to a score line, set after the base player-data setup and only for
 * the first three indexes.
 */
using Telnovik.Binding;
using Photon.Bolt;

namespace CombatMaster.View.UI.ViewModels
{
    public class ArPlayerScoreLineViewModel : PlayerScoreLineViewModel
    {
        private int placeIndex;

        [Bindable]
        private int PlaceIndex
        {
            get { return placeIndex; }
            set { placeIndex = value; }
        }

        public void Setup(NetPlayerData netPlayerData, int index)
        {
            Setup(netPlayerData);
            if (IsPlaceIndex(index))
            {
                // Index 0 gives place 1; at index 3 or above PlaceIndex keeps its prior value.
                PlaceIndex = index + 1;
            }
        }

        [Bindable]
        private bool IsPlaceIndex(int index)
        {
            return index < 3;
        }
    }
}
