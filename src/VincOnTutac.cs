/*
 * Hangs this rigidbody from capa like a winch line and draws the line every physics step. Holding
 * Fire1 pulls toward the anchor while the speed is below asansorHiz and records the distance as
 * the line length. Otherwise, past that length and falling, a half-strength pull holds the body.
 */
using UnityEngine;

public class VincOnTutac : MonoBehaviour {
	
	public Transform capa;
	private LineRenderer render;
	private float sonMesafe = 0;
	private float sonHiz = 0;
	private bool aktiflik;
	
	public int vincKuvveti = 120;
	public int asansorHiz = 2;
	
	public float assagHiz =2.0f;
	
	
	
	void Start ()
	{
		render = gameObject.GetComponent<LineRenderer>();
	}
	
	void FixedUpdate ()
	{
		if(capa)
		{
			
			//renderleme
			render.SetPosition(0, transform.position);
			render.SetPosition(1, capa.position);
			
			Vector3 yon = (capa.position - transform.position).normalized;
			
			if(Input.GetButton("Fire1") && rigidbody.velocity.magnitude < asansorHiz)
			{
				rigidbody.AddForce(yon * vincKuvveti * 2);
				sonMesafe = Vector3.Distance(capa.position, transform.position);
			}
			else
			{
				if(sonMesafe < Vector3.Distance(capa.position, transform.position))
				{
					if(rigidbody.velocity.y < 0)
						rigidbody.AddForce(yon * vincKuvveti);
				}
			}
			
			if(Input.GetButton("Fire2"))
			{
				// Lengthens the held line by assagHiz / 20 per physics step, which is 0.1 with the
				// default of 2.
				sonMesafe += assagHiz/20;
			}
			
			
		}		
	}		
}
