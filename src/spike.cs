/*
 * Has no behaviour of its own; its Start is empty.
 */
using UnityEngine;
[System.Serializable]
public class spike : MonoBehaviour{public  spike(){}   public void  Start (){}}
