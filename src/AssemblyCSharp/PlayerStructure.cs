/*
 * Fixed five-slot table of PlayerModel entries addressed by index 0 to 4, where only Add checks
 * the index itself.
 */
using System;

namespace AssemblyCSharp
{
    [System.Serializable]
    public class PlayerStructure
    {


        PlayerModel[] Players = new PlayerModel[5];

        public void Add(int index, PlayerModel PlayerModel)
        {
            // Index 5 or -1 throws a bare Exception; a valid index silently overwrites any
            // existing entry.
            if (index > 4 || index < 0)
            {
                throw new System.Exception();
            }
            else
                Players[index] = PlayerModel;
        }

        public void Remove(int index)
        {
            // Clears the slot without shifting others, so seat indexes stay stable and Get then
            // returns null there.
            Players[index] = null;
        }

        public PlayerModel Get(int index)
        {
            return Players[index];
        }

    }
}
