/*
 * On Start, loads scene index 2 unless a "cdkey" preference exists, which typeinkey stores after a
 * successful check.
 */
using UnityEngine;
[System.Serializable]
public class key : MonoBehaviour{
 public  int Attempts;
 public  int ChecksumGroup,playerkey;
 public GameObject writer;
 public  bool wrong;
 public string keystring;
 public  int rankey;
   public void  Start (){   if (!PlayerPrefs.HasKey("cdkey")) Application.LoadLevel(2);
  }
 public key() { Attempts = 11000; playerkey = 23858; keystring = string.Empty; }
}
