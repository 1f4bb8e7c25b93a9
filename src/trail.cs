/*
 * Plays the attached animation when trail() is called or messaged.
 */
using UnityEngine;
[System.Serializable]
public class Trail : MonoBehaviour{public  Trail(){}   public void  trail (){   animation.Play();
  }}
