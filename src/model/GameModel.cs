/*
 * Data holders for a hand: GuestGameRecord lists one UserData per player plus the pot, and each
 * UserData nests an ActorDetail with identity and state fields matching PhotonUserData.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace model
{
    /// <summary>
    /// A hand's record: each seat's result and the pot value.
    /// </summary>
    public class GuestGameRecord
    {
        public List<UserData> UserData { get; set; }
        /// <summary>
        /// decimal keeps base-10 amounts such as pot and score exact.
        /// </summary>
        public decimal CurrentPotValue { get; set; }
    }


    public class UserData
    {
        public ActorDetail ActorDetail { get; set; }
        /// <summary>
        /// ActorNr and Position repeat values also present in ActorDetail; nothing here keeps the
        /// two copies in step.
        /// </summary>
        public int ActorNr { get; set; }
        public int Position { get; set; }
        public decimal Score { get; set; }
        public decimal Difference { get; set; }
        public string Hammer { get; set; }
        /// <summary>
        /// Cards is a List here, while FinalCards stays an array.
        /// </summary>
        public List<Card> Cards { get; set; }
        public Card[] FinalCards { get; set; }
        public int HukumCard { get; set; }
    }

    public class ActorDetail
    {
        public int ActorNr { get; set; }
        public string UserId { get; set; }
        public string DbUserId { get; set; }
        public string PlayerState { get; set; }
        public string PlayerType { get; set; }
        public bool IsBot { get; set; }
        public int Position { get; set; }
        public bool IsCardSeen { get; set; }
        public bool IsBackground { get; set; }
    }
}
