/*
 * In December, sets the camera background to gray and spawns the snow prefab as a child of the
 * camera.
 */
using UnityEngine;
[System.Serializable]
public class snowcam : MonoBehaviour{
 public Color gray;
 public GameObject snow;
   public void  Start (){   Vector3  startPosition = transform.position;
   int  month = System.DateTime.Now.Month;
   GameObject  flakes;
   if (month==12)
   {
    camera.backgroundColor=gray;
    // Moving the camera to the origin first places the flakes at world (0,5,8), which becomes
    // their offset from the camera once parented; the camera is then moved back.
    transform.position=Vector3.zero;
    flakes = (GameObject)Instantiate(this.snow,new Vector3(0,5,8),new Quaternion(0,0,0,0));
    flakes.transform.parent=transform;
    transform.position=startPosition;
   }
  }}
