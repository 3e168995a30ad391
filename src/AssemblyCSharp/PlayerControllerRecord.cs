/*
 * Serializable per-player snapshot of seat, chips, cards, bot flag and profile data. PhotonID,
 * GlobalPosition, LocalPosition and PreviousChaal start at -1 rather than 0, so an unfilled record
 * is not mistaken for seat or id 0.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    [System.Serializable]
    public class PlayerControllerRecord
    {
        public string Name = string.Empty;

        public int PhotonID = -1;

        public string Chips = "0";

        public long Hammers;

        public bool IsLocalPlayer;

        public bool IsDealer;

        public int ChaalType;

        public int GlobalPosition = -1;

        public int LocalPosition = -1;

        public decimal PreviousChaal = new decimal(-1);

        public int PlayerType;

        public Card[] Cards;

        public bool IsBot;

        public PlayerDataModel PlayerData;
    }
}
