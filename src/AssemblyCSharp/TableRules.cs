/*
 * Table limits: boot amount, max blind and max chaal as strings, max pot as an int.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class TableRules
    {
        public string BootAmt { get; set; }
        public string MaxBlind { get; set; }
        public string MaxChaal { get; set; }
        public int MaxPot { get; set; }  
    }
}
