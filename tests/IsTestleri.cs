// Her işin bir testi, örnek konak seviyeyi kurup kendi komutlarıyla sürerken; sonra işlerin dayandığı kurallar.
// Taklit motor durumunu durağan alanlarda tutar: testler tek sınıfta, sırayla koşar.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit makes a new instance per test, so each test gets a fresh host and a fresh writer for
/// everything printed, including frame dumps and Öldü lines.
/// </summary>
public class IsTestleri
{
	readonly Konak konak = new Konak();
	readonly StringWriter cikti = new StringWriter();

	public IsTestleri() => System.Console.SetOut(cikti);

	void Calistir(int seviye, params string[] komutlar)
	{
		konak.Yukle(seviye);
		Surdur(komutlar);
	}

	void Surdur(params string[] komutlar)
	{
		foreach (string komut in komutlar)
			konak.Komut(komut);
	}

	static T Bilesen<T>(string ad) where T : Component => Konak.Bul(ad).GetComponent<T>();
	static Transform Yer(string ad) => Konak.Bul(ad).transform;
	static AracSecimSistemi Secim => Bilesen<AracSecimSistemi>("AracSecimi");
	/// <summary>
	/// Clone names keep the digit in place: 'Arac3(Clone)'[4] - '0' = 3.
	/// </summary>
	static int GosterilenArac => Secim.secilenArac.name[4] - '0';
	static AracKontrol Arac => Bilesen<AracKontrol>("Araba");
	static VincKontrol Vinc => Bilesen<VincKontrol>("VincKontrol");

	[Fact]
	public void ArkaPlanResmiOrtadaGosterir()
	{
		Calistir(0);
		Assert.Equal("arkaPlanResmi", Bilesen<GUITexture>("ArkaPlan").texture.name);
		// The level builds ArkaPlan at the origin, so this place must come from its scripts.
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), Yer("ArkaPlan").position);
	}

	[Fact]
	public void OklarGosterilenAracinYanindakiniGosterir()
	{
		// İlk araç rastgele: birkaç açılışta denenir.
		for (int deneme = 0; deneme < 8; deneme++)
		{
			Calistir(1, "kare");
			int ilk = GosterilenArac;
			Assert.InRange(ilk, 0, 3);
			Assert.Equal(ilk == 0 ? Secim.solButonLimit : Secim.solButonNormal, Secim.solButonStyle.normal.background);
			Assert.Equal(Secim.sagButonNormal, Secim.sagButonStyle.normal.background);
			Surdur("fare 1050 350 tikla", "kare");
			Assert.Equal(ilk + 1, GosterilenArac);
			Surdur("fare 150 350 tikla", "kare");
			Assert.Equal(ilk, GosterilenArac);
			Assert.Equal(1, Secim.transform.childCount);
		}
	}

	[Fact]
	public void AracSecimiIkiUctaDurur()
	{
		Calistir(1);
		// The list is cut to four before the first frame, so the right end is index 3; six clicks
		// each way overshoot both ends.
		Secim.araclar = Secim.araclar[..4];
		Surdur("kare");
		for (int i = 0; i < 6; i++)
			Surdur("fare 1050 350 tikla", "kare");
		Assert.Equal(3, GosterilenArac);
		Assert.Equal(Secim.sagButonLimit, Secim.sagButonStyle.normal.background);
		for (int i = 0; i < 6; i++)
			Surdur("fare 150 350 tikla", "kare");
		Assert.Equal(0, GosterilenArac);
		Assert.Equal(Secim.solButonLimit, Secim.solButonStyle.normal.background);
	}

	[Fact]
	public void BoyaDugmeleriOrtakMalzemeyiBoyar()
	{
		Color[] renkler = { Color.yellow, Color.blue, Color.red, Color.green, Color.magenta, Color.black, Color.gray };
		Calistir(1, "kare");
		for (int i = 0; i < renkler.Length; i++)
		{
			// Seven buttons lie 80 apart, at x = 400, 480, ..., 880 and y 110; Color compares
			// exactly, field by field.
			Surdur("fare " + (400 + 80 * i) + " 110 tikla", "kare");
			Assert.Equal(renkler[i], Secim.boyaMat.color);
		}
	}

	[Fact]
	public void DevamVeGeriDugmeleriSeviyeYukler()
	{
		Calistir(1, "kare");
		Assert.Contains("0", GUI.drawn);
		// The level changes at the end of the frame in which the click lands, so seviye is already
		// updated.
		Surdur("fare 1000 600 tikla", "kare");
		Assert.Equal(2, konak.seviye);
		Calistir(1, "kare", "fare 100 600 tikla", "kare");
		Assert.Equal(0, konak.seviye);
	}

	[Fact]
	public void EgimArabayiItipOnTekerlekleriDondurur()
	{
		Calistir(2, "egim -1", "eksen Horizontal 1", "kare 20");
		Assert.True(Arac.rigidbody.velocity.x < 0);
		// rotation.z is the quaternion component, not an angle.
		Assert.Equal(0.03f, Arac.onTekerlek[0].rotation.z, 0.003f);
		Assert.Equal(15, Arac.Tekerlek_FR.steerAngle);
		Surdur("egim 1", "kare 40");
		Assert.True(Arac.rigidbody.velocity.x > 0);
		Assert.Equal(-0.03f, Arac.onTekerlek[1].rotation.z, 0.003f);
		Surdur("egim 0", "kare 20");
		Assert.Equal(0, Arac.onTekerlek[0].rotation.z, 0.002f);
	}

	[Fact]
	public void VitesDevirleYukselirMotorSesiVeHizIzler()
	{
		// Sets rpm 1000 with no slip on every wheel.
		Calistir(2, "teker 1000 0", "kare");
		Assert.Equal(3, Arac.VitesAkim);
		Assert.Equal(2, Arac.audio.pitch);
		Surdur("egim -1", "kare 10");
		Assert.Equal(Arac.rigidbody.velocity.magnitude * 3.6f, Arac.hiz, 0.01f);
	}

	[Fact]
	public void VitesDusukDevirdeIner()
	{
		Calistir(2, "teker 1000 0", "kare", "teker 300 0", "kare");
		Assert.Equal(1, Arac.VitesAkim);
		Surdur("kare");
		Assert.Equal(1, Arac.VitesAkim);
		// 1 + 300 × 2.71 / 1500 = 1.542.
		Assert.Equal(1 + 300 * 2.71f / 1500, Arac.audio.pitch, 0.001f);
	}

	[Fact]
	public void GazVeFrenOnTekerleklereTorkVerir()
	{
		// The button is held at GUI (1050, 550), which is screen y 150, for 200 frames or 4 s; 600
		// / 4.31 × 1.5 ≈ 208.8, within 2.
		Calistir(2, "fare 1050 550 bas", "kare 200");
		Assert.Equal(600 / 4.31f * 1.5f, Arac.Tekerlek_FL.motorTorque, 2f);
		Assert.Equal(30, Arac.Tekerlek_RL.brakeTorque);
		Surdur("fare 1050 550 birak", "kare");
		Assert.Equal(0, Arac.Tekerlek_FL.motorTorque);
		Surdur("eksen Vertical 1", "egim -1", "kare 10", "fare 150 550 bas", "kare");
		Assert.Equal(250, Arac.Tekerlek_FR.brakeTorque);
		Assert.True(Arac.frenSes.enabled);
		Assert.Equal(0, Arac.Tekerlek_RR.brakeTorque);
		Surdur("fare 150 550 birak", "kare");
		Assert.Equal(0, Arac.Tekerlek_FR.brakeTorque);
		Assert.False(Arac.frenSes.enabled);
	}

	[Fact]
	public void GazHizSiniriniGecinceTorkuKeser()
	{
		// After 80 tilted frames (1.6 s) the gas is pressed, then the test asserts that the speed
		// exceeds the limit.
		Calistir(2, "egim -1", "kare 80", "fare 1050 550 bas", "kare");
		Assert.True(Arac.hiz > Arac.maxHiz);
		Assert.Equal(0, Arac.Tekerlek_FL.motorTorque);
	}

	[Fact]
	public void ZiplamaTutulurkenFrenlerKaymaFrenSesiniAcar()
	{
		Calistir(2, "tus Jump bas", "kare 3");
		Assert.Equal(100, Arac.Tekerlek_FL.brakeTorque);
		Surdur("tus Jump birak", "kare");
		Assert.Equal(0, Arac.Tekerlek_FL.brakeTorque);
		Assert.False(Arac.frenSes.enabled);
		// Slip 11 is set on every wheel, with no key held.
		Surdur("teker 0 11", "kare");
		Assert.True(Arac.frenSes.enabled);
	}

	[Fact]
	public void IsikDugmesiFarlariAcipKapar()
	{
		Calistir(2, "fare 105 315 tikla", "kare");
		Assert.All(Arac.arabaIsik, isik => Assert.False(isik.enabled));
		Surdur("fare 105 315 tikla", "kare");
		Assert.All(Arac.arabaIsik, isik => Assert.True(isik.enabled));
	}

	[Fact]
	public void KameraArabanin7Gerisinde()
	{
		Calistir(2, "egim 1", "kare 5");
		Assert.Equal(new Vector3(0, 3, Yer("Araba").position.z - 7), Yer("Kamera").position);
	}

	[Fact]
	public void YaratYolSererSilKaldirilir()
	{
		// Both targets are triggers, so temas sends OnTriggerEnter to both sides; Destroy only
		// acts at the end of a frame, hence the closing kare.
		Calistir(2, "egim -0.5", "kare", "temas Araba Yarat", "temas Araba Sil", "kare");
		Assert.Equal(new Vector3(0, 0, 100), Yer("Yol3").position);
		Assert.Null(Konak.Bul("Sil"));
		Assert.Equal(new[] { "X Pos : " + -0.5f, "Y Pos : " + 0f }, GUI.drawn);
	}

	[Fact]
	public void AracEngelIkiAracUretirIlerlerAraclar25SaniyeSonraGider()
	{
		Calistir(2, "kare", "temas Araba AracEngel", "kare");
		Assert.Equal(2, GameObject.scene.Count(g => g.tag == "Arac"));
		Assert.Equal(100, Yer("AracEngel").position.z);
		// Hangi araçların çıktığı rastgele: birkaç üretim daha iki türü de neredeyse kesin getirir.
		for (int i = 0; i < 5; i++)
			Surdur("temas Araba AracEngel");
		Surdur("kare 10");
		foreach (GameObject engel in GameObject.scene.Where(g => g.tag == "Arac"))
			Assert.Equal(engel.GetComponent<AracEngelKontrol>() ? -1 : 1, System.Math.Sign(engel.GetComponent<Rigidbody>().velocity.z));
		Surdur("kare 1170");
		// Six contacts bring two vehicles each, all within one frame. 1181 frames (23.62 s) after
		// the first contact all twelve remain, and 80 frames later, over 25.2 s for each, none do.
		Assert.Equal(12, GameObject.scene.Count(g => g.tag == "Arac"));
		Surdur("kare 80");
		Assert.DoesNotContain(GameObject.scene, g => g.tag == "Arac");
	}

	[Fact]
	public void BariyereYaDaAracaCarpincaOlur()
	{
		Calistir(2, "kare", "temas Araba AracEngel", "temas Araba Yarat");
		Assert.DoesNotContain("Öldü", cikti.ToString());
		// The first Arac-tagged object is one of the spawned clones.
		Surdur("temas Araba " + GameObject.scene.First(g => g.tag == "Arac").name, "temas Araba Bariyer");
		Assert.Equal(2, Regex.Matches(cikti.ToString(), "Öldü").Count);
	}

	[Fact]
	public void VincDugmeleriVinciSurer()
	{
		// (170, 60) lies on sssYukariKaldir, x 120 to 220; x 280, 390, 500 and 610 hit the next
		// buttons of the first row, and y 170 hits the second row.
		Calistir(3, "dokun 170 60 Stationary", "kare 10");
		Assert.Equal(1, Yer("Bom").localRotation.eulerAngles.y, 0.01f);
		Surdur("dokun 280 60 Stationary", "kare 5");
		Assert.Equal(0.5f, Yer("Bom").localRotation.eulerAngles.y, 0.01f);
		Surdur("dokun 390 60 Moved", "kare 2");
		// eulerAngles wraps negatives into 0 to 360, so a turn of -1 degree reads 359.
		Assert.Equal(359, Yer("VincTabani").eulerAngles.y, 0.01f);
		Surdur("dokun 500 60 Moved", "kare 4");
		Assert.Equal(1, Yer("VincTabani").eulerAngles.y, 0.01f);
		Surdur("dokun 390 170 Stationary", "kare 10", "dokun 280 170 Stationary", "kare 4");
		Assert.Equal(-0.6f, Yer("Iplik").localPosition.y, 0.01f);
		Surdur("dokun 500 170 Stationary", "kare 10", "dokun 610 170 Stationary", "kare 4");
		Assert.Equal(0.6f, Vinc.uzatDeger1, 0.01f);
		// (610, 60) is direksiyonaDon; after it, the raise button no longer moves the boom.
		Surdur("dokun 610 60 Moved", "kare", "dokun 170 60 Stationary", "kare 10");
		Assert.False(Vinc.enabled);
		Assert.Equal(0.5f, Yer("Bom").localRotation.eulerAngles.y, 0.01f);
		// İkinci parmak düğmeye değmiyor: bom bir kez kalkar.
		Calistir(3, "dokun 170 60 Stationary");
		// (900, 600) lies outside all buttons, which end at x 660 and y 220.
		Input.touches.Add(new Touch { position = new Vector2(900, 600) });
		Surdur("kare 10");
		Assert.Equal(1, Yer("Bom").localRotation.eulerAngles.y, 0.01f);
		// (60, 60) is the home button.
		Calistir(3, "dokun 60 60 Began", "kare");
		Assert.Equal(0, konak.seviye);
	}

	[Fact]
	public void BomVeIpSinirlardaDurur()
	{
		// 150 frames are 3 s; 600 frames are 12 s.
		Calistir(3, "dokun 390 170 Stationary", "kare 150");
		Assert.Equal(-10, Yer("Iplik").localPosition.y, 0.15f);
		Surdur("dokun 170 60 Stationary", "kare 600");
		Assert.Equal(230 - 182.2f, Yer("Bom").localRotation.eulerAngles.y, 0.15f);
		Surdur("dokun 390 170 Stationary", "kare 600");
		Assert.Equal(-(10 + 230 - 182.2f), Yer("Iplik").localPosition.y, 0.2f);
		Surdur("dokun 280 60 Stationary", "kare 10");
		Assert.Equal(-(10 + 229 - 182.2f), Yer("Iplik").localPosition.y, 0.2f);
		Surdur("kare 600");
		// This is the quaternion's y component, not an angle.
		Assert.Equal(0, Yer("Bom").localRotation.y, 0.002f);
		Surdur("dokun 280 170 Stationary", "kare 150");
		Assert.Equal(0, Yer("Iplik").localPosition.y, 0.15f);
	}

	[Fact]
	public void KollarSirayla()
	{
		Calistir(3, "dokun 500 170 Stationary", "kare 600");
		Assert.Equal(50, Vinc.uzatDeger1, 0.15f);
		Assert.Equal(10, Vinc.uzatDeger2, 0.15f);
		Surdur("dokun 610 170 Stationary", "kare 150");
		Assert.Equal(0, Vinc.uzatDeger2, 0.15f);
		Assert.Equal(45, Vinc.uzatDeger1, 0.15f);
		Surdur("kare 600");
		Assert.Equal(0, Vinc.uzatDeger1, 0.15f);
		Assert.Equal(0, Yer("Parca1").localPosition.x, 0.15f);
	}

	[Fact]
	public void KameraDugmesiSiradakineGecerBasaDoner()
	{
		// (170, 170) is kameraDegistir. The Began touch stays across frames, and the asserts show
		// camera 1 after one frame and camera 0 after three.
		Calistir(3, "dokun 170 170 Began", "kare");
		Assert.Equal(new[] { false, true, false }, Vinc.kameralar.Select(k => k.activeSelf));
		Surdur("kare 2");
		Assert.Equal(new[] { true, false, false }, Vinc.kameralar.Select(k => k.activeSelf));
	}

	[Fact]
	public void VincYukuCekerIpiCizer()
	{
		Calistir(3, "tus Fire1 bas", "kare 10");
		Rigidbody yuk = Bilesen<Rigidbody>("Tutac");
		Assert.True(yuk.velocity.y > 0);
		// positions[1] is the anchor, and positions[0] follows the load.
		Assert.Equal(Yer("Capa").position, Bilesen<LineRenderer>("Tutac").positions[1]);
		Assert.Equal(yuk.transform.position.y, Bilesen<LineRenderer>("Tutac").positions[0].y, 0.05f);
		Surdur("kare 40");
		Assert.InRange(yuk.velocity.y, 0, 2.3f);
	}

	[Fact]
	public void GerilenIpDusenYukuTutarFire2IpSalar()
	{
		// Gravity is on for the load, yet after 1 s its vertical speed must be near zero.
		Calistir(3, "kare 50");
		Assert.InRange(Bilesen<Rigidbody>("Tutac").velocity.y, -0.3f, 0.3f);
		Surdur("tus Fire2 bas", "kare 80");
		Assert.True(Bilesen<Rigidbody>("Tutac").velocity.y < -2);
	}

	[Fact]
	public void FareIleKameraHedefEtrafindaDoner()
	{
		// The held button and Mouse X 1 give a yaw of 40 after 10 frames; eksen values persist, so
		// later frames keep Mouse X at 1.
		Calistir(3, "fare 600 300 bas", "eksen Mouse X 1", "kare 10");
		Transform kamera = Yer("Kamera0");
		Assert.Equal(40, kamera.eulerAngles.y, 0.01f);
		Assert.Equal(8, Vector3.Distance(kamera.position, Yer("VincTabani").position), 0.001f);
		Surdur("eksen Mouse Y -10", "kare 5");
		Assert.Equal(50, kamera.eulerAngles.x, 0.05f);
		Surdur("eksen Mouse Y 10", "kare 5");
		Assert.Equal(10, kamera.eulerAngles.x, 0.05f);
		Surdur("fare 600 300 birak", "kare 5");
		Assert.Equal(80, kamera.eulerAngles.y, 0.01f);
	}
}
