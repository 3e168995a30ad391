/*
 * Plain data holder for one player's session state; its first nine properties match
 * model.ActorDetail field for field.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class PhotonUserData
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
        /// <summary>
        /// Time, ChalValue and LastChalStatus are the extra fields that ActorDetail lacks.
        /// </summary>
        public float Time { get; set; }
        public string ChalValue{ get; set; }
        public string LastChalStatus {get;set;}
    }
}
