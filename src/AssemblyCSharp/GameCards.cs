/*
 * Plain data holder for one actor's seat position, dealt and final card arrays, and a hukum card
 * stored as an int.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GameCards
    {
        public int ActorNr { get; set; }
        public int Possition { get; set; }
        public Card[] Cards { get; set; }
        public Card[] FinalCards { get; set; }
        public int HukumCard { get; set; }
    }
}
