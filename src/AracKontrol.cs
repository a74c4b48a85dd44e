using UnityEngine;

/// <summary>
/// Player car handling: tilt steering, automatic gears, braking, throttle buttons and lights.
/// </summary>
public class AracKontrol : MonoBehaviour {
	
	public WheelCollider Tekerlek_FL;
	public WheelCollider Tekerlek_FR;
	public WheelCollider Tekerlek_RL;
	public WheelCollider Tekerlek_RR;
	
	public float [] VitenOran = {4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f};
	
	public int VitesAkim = 0;
	public float hiz = 0;
	
	
	
	public float Tork = 600f;
	public float MaxMotorRPM = 1500;
	public float MinMotorRPM = 800;
	public float AciYonlendirme = 15.0f;
	
	public Transform COM;
	public AudioSource frenSes;
	private float motorRPM = 0;
	private float motorInput = 0;	
	public Transform[] onTekerlek;
	public Transform[] arkaTekerlek;
	public Quaternion arkaTekerlekRot;
	public Quaternion onTekerlekRot;
	private int AppropriateGear = 0;	
	public bool kontrolAktif=true;
	public Light[] arabaIsik;
	public float surHiz;
	public float maxHiz =150;
	
	
	void Start () 
	{
		// The centre-of-mass offset is scaled by the object's scale, because centerOfMass is set
		// in unscaled local space.
		rigidbody.centerOfMass = new Vector3(
			COM.localPosition.x*transform.localScale.x, 
			COM.localPosition.y*transform.localScale.y, 
			COM.localPosition.z*transform.localScale.z);
	}
	
	void Update () 
	{		
		//Hareketli direksiyon ayarlarý
		if(Input.acceleration.x < 0) //Eðer telefon sola döndürülürse
		{
			// Integer math gives 65535*2/3 = 43690, the sideways force of a physics step for any
			// leftward tilt no matter how strong; scaled by the frame time, it pushes as hard at any
			// frame rate.
			rigidbody.AddForce(Vector3.left*(ushort.MaxValue*2/3)*(Time.deltaTime/Time.fixedDeltaTime)); //Arabayý 2/3 sola döndürür
			Tekerlek_FL.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			Tekerlek_FR.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			
			if(onTekerlekRot.z < 0.03f) //Eðer Ön tekerleklerin rotation'u 0.03'ten küçükse donen tekerlek animasyonu yapýyor.
			{
				onTekerlekRot.z += 0.002f;
			}
		}
		else if(Input.acceleration.x > 0) // EÐER saða yatýrýlýrsa 
		{
			rigidbody.AddForce(Vector3.right*(ushort.MaxValue*2/3)*(Time.deltaTime/Time.fixedDeltaTime));
			Tekerlek_FL.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			Tekerlek_FR.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			if(onTekerlekRot.z > -0.03f) // EÐER ön tekerleðin rotation'u 0.03'ten büyükse donen tekerlek animasyonu yapýyor.
			{
				onTekerlekRot.z -= 0.002f;
			}
		}
		else //EÐER telefon orta pozisyondaysa - düz durum
		{
			Tekerlek_FL.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			Tekerlek_FR.steerAngle = AciYonlendirme*Input.GetAxis("Horizontal");
			if(onTekerlekRot.z > 0) //EÐER ön tekerleðin rotation'u 0'dan büyükse donen tekerlek animasyonu yapýyor.
			{
				onTekerlekRot.z -= 0.002f;
			}
			else if(onTekerlekRot.z < 0)
			{
				onTekerlekRot.z += 0.002f;
			}
		}
		// The wheel meshes get the quaternions built by hand here, not the WheelCollider pose.
		onTekerlek[0].rotation = onTekerlekRot;
		onTekerlek[1].rotation = onTekerlekRot;
		arkaTekerlek[0].rotation = arkaTekerlekRot;
		arkaTekerlek[1].rotation = arkaTekerlekRot;
		
		
		// Converts m/s to km/h, so 10 m/s becomes 36.
		hiz = rigidbody.velocity.magnitude * 3.6f; //Rigidbody'nin içindeki mevcut hýzýnýn 3.6 katýný kullanýr.
		// Drag rises with speed, for example 0.3 at 30 m/s.
		rigidbody.drag = rigidbody.velocity.magnitude/100; // Rigidbody'nin içne açýlan drag'ý arttýrýr. Mevcut hýzýda 100'e böler yeni drag deðeri olur.
		
		// VitenOran[VitesAkim] must be a valid index, which VitesDongu keeps in range.
		motorRPM = (Tekerlek_FL.rpm + Tekerlek_FR.rpm)/2 * VitenOran[VitesAkim];
		VitesDongu();
		motorInput = Input.GetAxis("Vertical");
		
		// Pitch runs from 1 at zero RPM up to a cap of 2.
		audio.pitch = Mathf.Abs(motorRPM / MaxMotorRPM) + 1; //Pitch aracýn motor sesinin modifikasyonudur.
		
		if(audio.pitch > 2)
			audio.pitch = 2.0f;
		
		if(kontrolAktif)
		{
			//EÐER space a basýlýrsa
		    if(Input.GetButtonDown("Jump"))
			{
				Tekerlek_FL.brakeTorque = 100;
				Tekerlek_FR.brakeTorque = 100;
			}
			//EÐER Space a basýlmazsa
			if(Input.GetButtonUp("Jump"))
			{				
				Tekerlek_FL.brakeTorque = 0;
				Tekerlek_FR.brakeTorque = 0;
			}
		}	
		//EÐER arabanýn ileri giden bir hýzý yoksa tekerleklere 30 torque aktarýyor.
		if(motorInput <= 0)
		{
			// With no forward input the rear wheels drag lightly, working as engine braking.
			Tekerlek_RL.brakeTorque = 30;
			Tekerlek_RR.brakeTorque = 30;
		}
		//EÐER arabanýn ileri giden bir hýzý varsa tekerleklere torque aktarmýyor.
		else if(motorInput >= 0)
		{
			Tekerlek_RL.brakeTorque = 0;
			Tekerlek_RR.brakeTorque = 0;
		}
		WheelHit info;
		//Eðer sağa sola gidiyorsa ayrıca belli bi hıza gelmiyorsa ses aktif değilse ses aktifleşiyor.
		Tekerlek_RR.GetGroundHit(out info);		
		if(Mathf.Abs(info.sidewaysSlip) > 10.0f)
		{
			frenSes.enabled = true;
		}
	}
	
	void VitesDongu()
	{
		if(motorRPM >= MaxMotorRPM)
		{
			AppropriateGear = VitesAkim;
			for(int i=0;i<VitenOran.Length;i++)
			{
				// Shifting up picks the lowest gear that brings RPM back under the maximum. If
				// none does, the current gear stays.
				if(Tekerlek_FL.rpm * VitenOran[i] < MaxMotorRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			VitesAkim = AppropriateGear;
		}
		if(motorRPM <= MinMotorRPM)
		{
			AppropriateGear = VitesAkim;
			// Shifting down searches from the highest gear for one that keeps RPM above the
			// minimum.
			for(int i=VitenOran.Length-1; i>=0;i--)
			{
				if(Tekerlek_FL.rpm * VitenOran[i] > MinMotorRPM)
				{
					AppropriateGear = i;
					break;
				}
			}
			VitesAkim = AppropriateGear;
		}
	}
	
	
	
	void OnGUI()
	{
		Fren();
		
		Gaz();	
		Isik();
	}
	void Isik()
	{
		int boyut = Screen.height/10;
		if(GUI.Button(new Rect(boyut, Screen.height/2-boyut, boyut, boyut), "Işık"))
		{
			arabaIsik[0].enabled = !arabaIsik[0].enabled;
			arabaIsik[1].enabled = !arabaIsik[1].enabled;
		}
	}
	void Fren ()
	{
		int boyut = Screen.height/7;		
		Rect rect = new Rect(boyut, Screen.height-boyut*2, boyut, boyut);
		if(GUI.RepeatButton(rect, "Fren"))
		{
			frenBasili = true;
			Tekerlek_FL.brakeTorque = 250;
			Tekerlek_FR.brakeTorque = 250;	
			
			
			// Each frame the button is held, the throttle factor drops by 1 and the displayed
			// speed by 5.
			if(surHiz>0)
				surHiz--;
			if(hiz > 0)
				hiz-=5;
			else if(surHiz < 0)
				surHiz = 0;
			
			if(surHiz < 2.0f && hiz<2.0f)
			{
				frenSes.enabled = false;
			}
			else
			{
				frenSes.enabled = true;
			}
			
		}
		// Letting go of the button, or the pointer leaving its rect, clears the brakes it set.
		if(frenBasili && (!rect.Contains(Event.current.mousePosition) || !Input.GetMouseButton(0)))
		{
			frenBasili = false;
			Tekerlek_FL.brakeTorque = 0;
			Tekerlek_FR.brakeTorque = 0;
			frenSes.enabled = false;
		}		
	}
	void Gaz()
	{
		int boyut = Screen.height/7;		
		Rect rect = new Rect(Screen.width - boyut*2, Screen.height-boyut*2, boyut, boyut);
		
		if(GUI.RepeatButton(rect, "Gaz"))
		{
			if(hiz>maxHiz)
			{
				Tekerlek_FL.motorTorque = 0;
				Tekerlek_FR.motorTorque = 0;
			}
			else
			{
				// The throttle factor builds up to 1.5 in 0.01 steps, and the speed cap keeps
				// creeping up while the button is held.
				if(surHiz<1.5f)
				{
					surHiz+=0.01f;
				}
				maxHiz+=0.01f;
				Tekerlek_FL.motorTorque = Tork/VitenOran[VitesAkim] * surHiz;
				Tekerlek_FR.motorTorque = Tork/VitenOran[VitesAkim] * surHiz;
			}
			
			// sirayla swings the w of both wheel rotations between 0 and 0.1, in steps of 0.05.
			if(arkaTekerlekRot.w <0.1f && sirayla)
			{
				arkaTekerlekRot.w += 0.05f;
				onTekerlekRot.w += 0.05f;
			}
			else
			{
				sirayla = false;
				if(arkaTekerlekRot.w > 0 && !sirayla)
				{
					arkaTekerlekRot.w -= 0.05f;
					onTekerlekRot.w -= 0.05f;
				}
				else
				{
					sirayla = true;
				}
			}
			
			
		}	
		
		
		if(!rect.Contains(Event.current.mousePosition) || !Input.GetMouseButton(0))
		{
			if(hiz > maxHiz)
			{
				Tekerlek_FL.motorTorque = 0;
				Tekerlek_FR.motorTorque = 0;
			}
			else
			{
			Tekerlek_FL.motorTorque = 0;
			Tekerlek_FR.motorTorque = 0;
			if(surHiz > 0)
				surHiz--;
			else if(surHiz < 0)
					surHiz = 0;
			}
		}
	}
	bool sirayla = true;
	bool frenBasili;
}
