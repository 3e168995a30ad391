/*
 * Holds all player records in one serializable array field, which stays null until it is assigned.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    [System.Serializable]
    public class PlayerControllerRecordContainer
    {
        public PlayerControllerRecord[] PlayerRecords;
    }
}
