using UnityEngine;
[System.Serializable]
public class reserrot : MonoBehaviour{public  reserrot(){}   public void  death (){   transform.rotation=new Quaternion(0,0,0,0);
  }}
