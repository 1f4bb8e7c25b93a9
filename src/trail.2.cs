/*
 * On OS X or Windows web player builds, moves the object to z 0 at start; on other platforms it
 * leaves the object where it is.
 */
using UnityEngine;
[System.Serializable]
public class trail : MonoBehaviour{public  trail(){}   public void  Start (){   if (Application.platform==RuntimePlatform.OSXWebPlayer || Application.platform==RuntimePlatform.WindowsWebPlayer)
  {
   Vector3  position = transform.position;
   position.z = 0;
   transform.position=position;
  }
 }}
