/*
 * Plain data holder pairing a user id with points, a chaal status and a hammer value, all kept as
 * strings.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    public class ChaalModel
    {

        public string UserId { get; set; }
        public string Points { get; set; }
        public string ChalStatus { get; set; }
        public string HammerValue { get; set; }
    }
}
