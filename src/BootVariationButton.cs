/*
 * Holds the VariationType that BootVariationHandler reads from a clicked button.
 */
using UnityEngine;

using AssemblyCSharp;

public class BootVariationButton : MonoBehaviour {

    public VariationType variationType;

}
