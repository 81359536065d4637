/*
 * Per-level tables indexed by the saved level number; a level above 9 falls outside them.
 */
using UnityEngine;

public class Levels : MonoBehaviour {


    public static int[] RocksByLevel = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 10 };
    public static int[] TimeByLevel = { 35, 30, 31, 32, 36, 40, 46, 55, 50, 42};
    public static int[] DiferentRocksByLevel = {2, 4, 5, 6, 7, 7, 8, 9, 10, 11};
    

}
