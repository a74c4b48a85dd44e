using UnityEngine;

public class EngelArac : MonoBehaviour
{

	void FixedUpdate ()
	{
		// Pushes forward every physics step, against the backward push on other obstacles.
		rigidbody.AddForce(Vector3.forward * 15);
	}
}
