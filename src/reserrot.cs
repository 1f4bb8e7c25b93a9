/*
 * Resets the rotation to identity when death() is called or messaged.
 */
using UnityEngine;
[System.Serializable]
public class reserrot : MonoBehaviour{public  reserrot(){}   public void  death (){   transform.rotation=Quaternion.identity;
  }}
