/*
 * Holds the game version as the static float 1.1, readable without an instance.
 */
using UnityEngine;
[System.Serializable]
public class Version : MonoBehaviour{public  Version(){}
 public static float version=1.1f;
}
