// Örnek konak: Unity'nin bu oyundaki yerini tutar. Her seviyenin nesnelerini sahnenin tutacağı gibi kodla kurar,
// betiklerin mesajlarını her karede çağırır ve standart girdiden okuduğu komutları betiklere girdi olarak iletir.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Apart from the level number and the started set, the state here is static engine state
/// (GameObject.scene, Input, GUI.drawn, Time), so two hosts in one process share one level.
/// </summary>
public class Konak
{
	/// <summary>
	/// Every frame advances game time by KareSuresi, so 50 frames make one second; Yukseklik is
	/// also used to flip the y of the fare command.
	/// </summary>
	public const int Genislik = 1200, Yukseklik = 700;
	public const float KareSuresi = 0.02f;
	public int seviye;
	/// <summary>
	/// HashSet.Add returns false for a behaviour already started, which keeps Start to once per
	/// behaviour until Yukle clears the set.
	/// </summary>
	readonly HashSet<MonoBehaviour> baslayanlar = new HashSet<MonoBehaviour>();

	public static void Main(string[] args)
	{
		Konak konak = new Konak();
		// A non-numeric first argument makes int.Parse throw before any command is read.
		konak.Yukle(args.Length > 0 ? int.Parse(args[0]) : 0);
		for (string satir; (satir = Console.ReadLine()) != null;)
			konak.Komut(satir);
	}

	// Yeni bir konak, aygıtın girdisi boşken başlar.
	public Konak()
	{
		// These statics outlive earlier hosts, so the ones set here are reset; Time.time is not,
		// and keeps counting across hosts.
		Input.acceleration = Input.mousePosition = default;
		Input.mouseButton = false;
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.touches.Clear();
		Event.current.mousePosition = default;
		Screen.width = Genislik;
		Screen.height = Yukseklik;
		Time.deltaTime = Time.fixedDeltaTime = KareSuresi;
	}

	public void Yukle(int yeniSeviye)
	{
		// Index 0 is the menu, 1 vehicle selection, 2 driving and 3 the crane. The lookup comes
		// before the clearing, so a bad index throws and leaves the running level intact.
		Action kur = new Action[] { Menu, AracSecimi, Surus, Vinc }[yeniSeviye];
		GameObject.scene.Clear();
		baslayanlar.Clear();
		GUI.drawn.Clear();
		// Without this reset, a request made in the old level would load again after the next
		// frame.
		Application.requestedLevel = -1;
		seviye = yeniSeviye;
		kur();
		Console.WriteLine("Seviye " + seviye + " yüklendi");
		Cagir("Awake");
	}

	// Unity'nin bir karesi: Start, FixedUpdate, fizik adımı, Update, LateUpdate, OnGUI; sonra yok edilenler gider.
	public void Kare()
	{
		// Start comes in the first frame in which a behaviour is enabled on an active object,
		// ahead of that frame's FixedUpdate.
		foreach (MonoBehaviour b in Tum<MonoBehaviour>())
			if (b.enabled && baslayanlar.Add(b))
				b.Call("Start");
		Cagir("FixedUpdate");
		// Euler step: gravity adds 9.81 × 0.02 = 0.1962 to the fall speed each frame, then the
		// body moves by velocity × 0.02, so one frame from rest gives y = -0.003924.
		foreach (Rigidbody govde in Tum<Rigidbody>())
		{
			if (govde.useGravity)
				govde.velocity = govde.velocity + new Vector3(0, -9.81f, 0) * KareSuresi;
			govde.transform.position = govde.transform.position + govde.velocity * KareSuresi;
		}
		Cagir("Update");
		Cagir("LateUpdate");
		GUI.drawn.Clear();
		Cagir("OnGUI");
		// Time moves on first, so Destroy with no delay removes the object at the end of this same
		// frame.
		Time.time += KareSuresi;
		UnityEngine.Object.DestroyDue();
		// These are cleared after every message, so a press or click given between frames is seen
		// by exactly one Kare.
		Input.buttonsDown.Clear();
		Input.buttonsUp.Clear();
		Input.mouseButtonDown = false;
		if (Application.requestedLevel >= 0)
			Yukle(Application.requestedLevel);
	}

	/// <summary>
	/// Taken as a list in scene order, then component order, so scripts may add objects during a
	/// pass; those wait for the next pass.
	/// </summary>
	static List<T> Tum<T>() where T : Component => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<T>()).ToList();

	// Kapalı nesne ya da betik mesaj almaz; bir betik aynı mesajda başkasını kapatırsa o da almaz.
	static void Cagir(string mesaj)
	{
		foreach (MonoBehaviour b in Tum<MonoBehaviour>())
			if (b.enabled && b.gameObject.activeSelf)
				b.Call(mesaj);
	}

	public void Komut(string satir)
	{
		// An empty line leaves p empty, so p[0] throws and the line is reported as unreadable.
		string[] p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A script's own exception arrives wrapped in TargetInvocationException by
		// MethodInfo.Invoke; the filter lets it propagate instead of reporting the line.
		try
		{
			switch (p[0])
			{
				case "kare":
					for (int i = p.Length > 1 ? int.Parse(p[1]) : 1; i > 0; i--)
						Kare();
					Yazdir();
					break;
				case "egim":
					Input.acceleration = new Vector3(Sayi(p[1]), 0, 0);
					break;
				case "eksen":
					// The axis name is every word between the command and the value, so eksen
					// Mouse X 1 sets "Mouse X" to 1, and it stays that way until set again.
					Input.axes[string.Join(" ", p[1..^1])] = Sayi(p[^1]);
					break;
				case "tus":
					// The Down or Up set is filled only when the held state changes, so pressing a
					// key already held raises no GetButtonDown.
					bool bas = Secim(p[2], "bas", "birak") == 0;
					if (bas ? Input.buttons.Add(p[1]) : Input.buttons.Remove(p[1]))
						(bas ? Input.buttonsDown : Input.buttonsUp).Add(p[1]);
					break;
				case "fare":
					// Option 0 (bas) holds the button and presses it, 1 (birak) releases it, and 2
					// (tikla) presses for one frame without holding. Input.mousePosition counts y
					// from the bottom: fare 150 550 gives 700 - 550 = 150.
					int hal = Secim(p[3], "bas", "birak", "tikla");
					Event.current.mousePosition = new Vector2(Sayi(p[1]), Sayi(p[2]));
					Input.mousePosition = new Vector3(Sayi(p[1]), Yukseklik - Sayi(p[2]), 0);
					Input.mouseButton = hal == 0;
					Input.mouseButtonDown = hal != 1;
					break;
				case "dokun":
					// The touch, with its phase named as in TouchPhase, stays until the next
					// dokun; dokun yok clears it.
					Touch[] dokunuslar = p[1] == "yok" ? new Touch[0] : new[] { new Touch { position = new Vector2(Sayi(p[1]), Sayi(p[2])), phase = Enum.Parse<TouchPhase>(p[3]) } };
					Input.touches.Clear();
					Input.touches.AddRange(dokunuslar);
					if (dokunuslar.Length > 0)
						Input.mousePosition = dokunuslar[0].position;
					break;
				case "teker":
					// Nothing computes wheel rpm or slip, so these values stay on every active
					// wheel until the next teker.
					float rpm = Sayi(p[1]), kayma = Sayi(p[2]);
					foreach (WheelCollider teker in Tum<WheelCollider>())
					{
						teker.rpm = rpm;
						teker.sidewaysSlip = kayma;
					}
					break;
				case "temas":
					Temas(Bul(p[1]), Bul(p[2]));
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			Console.Error.WriteLine("Okunamadı: " + satir);
		}
	}

	/// <summary>
	/// Invariant culture keeps the dot as the decimal mark under any locale.
	/// </summary>
	static float Sayi(string yazi) => float.Parse(yazi, CultureInfo.InvariantCulture);

	static int Secim(string yazi, params string[] secenekler)
	{
		int i = Array.IndexOf(secenekler, yazi);
		return i >= 0 ? i : throw new FormatException();
	}

	/// <summary>
	/// Prefabs are outside the scene, so Bul never finds them; no match gives null.
	/// </summary>
	public static GameObject Bul(string ad) => GameObject.scene.Find(g => g.name == ad);

	// Biri tetikse ikisi de ötekinin çarpıştırıcısıyla OnTriggerEnter alır, değilse OnCollisionEnter.
	static void Temas(GameObject a, GameObject b)
	{
		// Both objects need a Collider; a's behaviours are told first.
		bool tetik = a.GetComponent<Collider>().isTrigger || b.GetComponent<Collider>().isTrigger;
		foreach (var (kendi, diger) in new[] { (a, b), (b, a) })
			if (tetik)
				kendi.SendMessage("OnTriggerEnter", diger.GetComponent<Collider>());
			else
				kendi.SendMessage("OnCollisionEnter", new Collision { gameObject = diger });
	}

	// Her nesneye bir satır: adı, etkin mi, konumu, dönüşü, bileşenlerinin açık alanları; sonra GUI'nin çizdiği yazılar.
	static void Yazdir()
	{
		foreach (GameObject g in GameObject.scene)
			Console.WriteLine(g.name + (g.activeSelf ? "" : " (kapalı)") + " konum " + Yaz(g.transform.position) + " dönüş " + Yaz(g.transform.rotation)
				+ string.Concat(g.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => " | " + c.GetType().Name + string.Concat(Alanlar(c).Select(a => " " + a.ad + "=" + a.deger)))));
		foreach (string yazi in GUI.drawn.Where(y => y != ""))
			Console.WriteLine("GUI: " + yazi);
	}

	static IEnumerable<(string ad, string deger)> Alanlar(object nesne) =>
		nesne.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(a => (a.Name, Yaz(a.GetValue(nesne))));

	/// <summary>
	/// Component and Material come before Object, and string comes before IEnumerable so that text
	/// is not split into characters; floats keep up to three decimals, so 0.1962 prints as 0.196.
	/// </summary>
	static string Yaz(object deger) => deger switch
	{
		null => "yok",
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		string s => s,
		Component c => c.gameObject.name,
		Material m => m.name + Yaz(m.color),
		UnityEngine.Object o => o.name,
		GUIStyle stil => Yaz(stil.normal.background),
		ValueType v when v.GetType().Namespace == "UnityEngine" => "(" + string.Join(", ", Alanlar(v).Select(a => a.deger)) + ")",
		IEnumerable liste => "[" + string.Join(", ", liste.Cast<object>().Select(Yaz)) + "]",
		_ => deger.ToString()
	};

	/// <summary>
	/// The parent is set first, so yer is taken relative to it.
	/// </summary>
	static GameObject Nesne(string ad, Vector3 yer, Transform ust = null, string etiket = "Untagged")
	{
		GameObject g = new GameObject(ad) { tag = etiket };
		g.transform.parent = ust;
		g.transform.localPosition = yer;
		return g;
	}

	// Kalıp (prefab): Instantiate onu kopyalayana dek seviyede yer almaz.
	static GameObject Kalip(string ad, string etiket = "Untagged")
	{
		// Kept out of the scene, so it gets no messages, is not printed and Bul cannot find it;
		// Instantiate places its copies in the scene.
		GameObject g = Nesne(ad, default, null, etiket);
		GameObject.scene.Remove(g);
		return g;
	}

	// Eksik resimlerin yerine boş, adlı bir doku.
	static Texture2D Resim(string ad) => new Texture2D { name = ad };

	/// <summary>
	/// A name that is not a public field gives null from GetField, so building the level throws.
	/// </summary>
	static void Bagla(object betik, string alan, object deger) => betik.GetType().GetField(alan).SetValue(betik, deger);

	// Yol yüzeyi olmadığından yerdeki gövdeler düşmesin diye yerçekimi kapalı.
	static Rigidbody Govde(GameObject g, float kutle)
	{
		Rigidbody govde = g.AddComponent<Rigidbody>();
		govde.mass = kutle;
		govde.useGravity = false;
		return govde;
	}

	static void Menu()
	{
		GameObject arkaPlan = Nesne("ArkaPlan", default);
		arkaPlan.AddComponent<GUITexture>();
		arkaPlan.AddComponent<ArkaPlan>().resim = Resim("arkaPlanResmi");
	}

	static void AracSecimi()
	{
		AracSecimSistemi secim = Nesne("AracSecimi", default).AddComponent<AracSecimSistemi>();
		secim.dogacakYer = secim.transform;
		// The tests read the shown vehicle's index from the fifth character of these names.
		secim.araclar = Enumerable.Range(0, 5).Select(i => Kalip("Arac" + i)).ToArray();
		secim.boyaMat = new Material { name = "boyaMat" };
		foreach (string alan in new[] { "miktarStyle", "geriButonStyle", "devamButonStyle", "solButonStyle", "sagButonStyle", "boxStil" })
			Bagla(secim, alan, new GUIStyle());
		foreach (string alan in new[] { "miktarIcon", "sagButonLimit", "solButonLimit", "sagButonNormal", "solButonNormal" })
			Bagla(secim, alan, Resim(alan));
	}

	static void Surus()
	{
		GameObject araba = Nesne("Araba", default);
		araba.AddComponent<Collider>();
		Govde(araba, 1500);
		araba.AddComponent<AudioSource>();
		AracKontrol kontrol = araba.AddComponent<AracKontrol>();
		araba.AddComponent<SinirsizYol>().yol = new[] { Kalip("YolParcasi0"), Kalip("YolParcasi1") };
		araba.AddComponent<Dead>();
		string[] yanlar = { "FL", "FR", "RL", "RR" };
		Transform[] gorunumler = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// FL is (-1, 0, 1.5), FR (1, 0, 1.5), RL (-1, 0, -1.5) and RR (1, 0, -1.5); each
			// collider shares its place with its visual.
			Vector3 yer = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			Bagla(kontrol, "Tekerlek_" + yanlar[i], Nesne("Tekerlek_" + yanlar[i], yer, araba.transform).AddComponent<WheelCollider>());
			gorunumler[i] = Nesne("TekerlekGorunum_" + yanlar[i], yer, araba.transform).transform;
		}
		kontrol.onTekerlek = gorunumler[..2];
		kontrol.arkaTekerlek = gorunumler[2..];
		kontrol.COM = Nesne("COM", new Vector3(0, -0.5f, 0), araba.transform).transform;
		kontrol.frenSes = Nesne("FrenSes", default, araba.transform).AddComponent<AudioSource>();
		kontrol.frenSes.enabled = false;
		kontrol.arabaIsik = new[] { Nesne("Far_Sol", new Vector3(-0.7f, 0.5f, 2), araba.transform).AddComponent<Light>(), Nesne("Far_Sag", new Vector3(0.7f, 0.5f, 2), araba.transform).AddComponent<Light>() };
		Nesne("Kamera", new Vector3(0, 3, -12)).AddComponent<AracKamera>().araba = araba.transform;
		Nesne("Yarat", new Vector3(0, 0, 60), null, "Yarat").AddComponent<Collider>().isTrigger = true;
		Nesne("Sil", new Vector3(0, 0, -20), null, "Sil").AddComponent<Collider>().isTrigger = true;
		GameObject engel = Nesne("AracEngel", new Vector3(0, 0, 50), null, "AracEngel");
		engel.AddComponent<Collider>().isTrigger = true;
		AracEngel uretici = engel.AddComponent<AracEngel>();
		// The places read yanPoslar and duzPoslar from the component just added, which need four
		// entries each.
		uretici.engelPos = Enumerable.Range(0, 4).Select(i => Nesne("EngelYeri" + i, new Vector3(uretici.yanPoslar[i], 0, uretici.duzPoslar[i]), engel.transform).transform).ToArray();
		uretici.engelAraclar = new[] { EngelAraba<AracEngelKontrol>("EngelAraba0"), EngelAraba<EngelArac>("EngelAraba1") };
		Nesne("Bariyer", new Vector3(-12, 0, 0), null, "Bariyer").AddComponent<Collider>();
	}

	static GameObject EngelAraba<T>(string ad) where T : MonoBehaviour, new()
	{
		GameObject g = Kalip(ad, "Arac");
		g.AddComponent<Collider>();
		Govde(g, 1000);
		g.AddComponent<T>();
		return g;
	}

	static void Vinc()
	{
		GameObject taban = Nesne("VincTabani", default), bom = Nesne("Bom", new Vector3(0, 3, 0), taban.transform);
		VincKontrol vinc = Nesne("VincKontrol", default).AddComponent<VincKontrol>();
		vinc.donecekObje = taban;
		vinc.yukariKalacakObje = bom;
		vinc.parca1 = Nesne("Parca1", new Vector3(0, 0, 2), bom.transform);
		vinc.parca2 = Nesne("Parca2", new Vector3(0, 0, 4), bom.transform);
		vinc.parca3 = Nesne("Parca3", new Vector3(0, 0, 6), bom.transform);
		vinc.iplik = Nesne("Iplik", new Vector3(0, 0, 6), bom.transform);
		string[] dugmeler = { "home", "sssYukariKaldir", "sssAssagIndir", "sssSolaDondur", "sssSagaDondur", "direksiyonaDon", "pauseMenusu", "kameraDegistir", "ipYukari", "ipAssag", "uzat", "kisalt" };
		for (int i = 0; i < dugmeler.Length; i++)
		{
			GUITexture dugme = Nesne(dugmeler[i], default, vinc.transform).AddComponent<GUITexture>();
			// Six to a row, 110 apart from (10, 10): button i = 3, sssSolaDondur, covers x 340 to
			// 440 and y 10 to 110 in touch coordinates.
			dugme.pixelInset = new Rect(10 + i % 6 * 110, 10 + i / 6 * 110, 100, 100);
			Bagla(vinc, dugmeler[i], dugme);
		}
		vinc.kameralar = Enumerable.Range(0, 3).Select(i => Nesne("Kamera" + i, new Vector3(0, 5, -10 - 5 * i))).ToArray();
		vinc.kameralar[0].AddComponent<MouseIleBakis>().hedef = taban.transform;
		Transform capa = Nesne("Capa", new Vector3(0, 12, 8)).transform;
		GameObject tutac = Nesne("Tutac", new Vector3(0, 7, 8));
		// This is the only body with gravity in this level.
		Govde(tutac, 10).useGravity = true;
		tutac.AddComponent<LineRenderer>();
		tutac.AddComponent<VincOnTutac>().capa = capa;
	}
}
