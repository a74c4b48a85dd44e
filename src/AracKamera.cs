/*
 * Keeps the camera at its starting x and y, trailing the target 7 units behind on z every frame.
 */
using UnityEngine;

public class AracKamera : MonoBehaviour
{
	public Transform araba;
	Vector3 orj;
	Vector3 arac;
	

	void Start ()
	{
		orj = transform.position;	
	}
	
	void Update ()
	{
		arac = araba.transform.position;
		orj.z = arac.z - 7;
		transform.position = orj;
	}
}
