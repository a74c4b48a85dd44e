/*
 * Pushes its rigidbody backward along z with a constant force every physics step.
 */
using UnityEngine;

public class AracEngelKontrol : MonoBehaviour
{

	void FixedUpdate ()
	{
		rigidbody.AddForce(Vector3.back*5000);
	}
}
