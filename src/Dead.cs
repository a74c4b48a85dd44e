/*
 * Logs a message when its object collides with anything tagged Bariyer or Arac.
 */
using UnityEngine;

public class Dead : MonoBehaviour
{

	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag=="Bariyer" || col.gameObject.tag=="Arac")
		{
			Debug.Log("Öldü");
		}
	}
}
