/*
 * Relays incoming messages down its hierarchy: cosmosdeath becomes death, cosmodoption becomes
 * option and cosmosplanet becomes planetcheck. Start shares spikemesh through spike.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Reciver : MonoBehaviour {
	
	public Mesh spikemesh;
	public static Mesh spike;
	public virtual void cosmosdeath () {
		BroadcastMessage("death", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void cosmodoption () {
		BroadcastMessage("option", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void cosmosplanet (Transform trans) {
		BroadcastMessage("planetcheck", trans,  SendMessageOptions.DontRequireReceiver);
		print("cosmos");
	}

	public virtual void Start()
	{
		spike = spikemesh;
	}
}
