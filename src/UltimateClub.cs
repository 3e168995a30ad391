/*
 * Declares an empty plain class that is not a Unity component.
 */
using UnityEngine;

public class UltimateClub {

}
