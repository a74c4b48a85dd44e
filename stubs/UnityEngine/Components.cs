// A plain stand-in for Unity's engine API, not the engine: the components that the game's scripts use.
// No physics engine runs here: what Unity's physics would give (a wheel's rpm or slip) the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float drag, mass = 1;
		public bool freezeRotation, useGravity = true;

		// Changes the velocity by force / mass over one physics step.
		public void AddForce(Vector3 force) => velocity = velocity + force * (Time.deltaTime / mass);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm, sidewaysSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip };
			return true;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	public class Light : Behaviour
	{
	}

	public class LineRenderer : Component
	{
		public List<Vector3> positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (positions.Count <= index)
				positions.Add(default);
			positions[index] = position;
		}
	}

	public class Texture2D : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y));
	}
}
