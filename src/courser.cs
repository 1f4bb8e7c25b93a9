/*
 * Each physics step, moves the object to the point where the mouse ray from cam first hits a
 * collider; on a miss it stays put.
 */
using UnityEngine;
[System.Serializable]
public class courser : MonoBehaviour{
 public Camera cam;
 public Ray ray;
   public void  FixedUpdate (){   ray = cam.ScreenPointToRay(Input.mousePosition);
   RaycastHit  hit;
   if (Physics.Raycast(ray,out hit)) transform.position=hit.point;
  }}
