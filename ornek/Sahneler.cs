// The scenes, built in code as the engine would load them: 0 the menu, 1 and 2 the maps (one
// layout serves both). Textures and clips are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Sahneler
{
    static GameObject Yeni(string ad, GameObject ust = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(ad);
        if (ust != null) g.transform.SetParent(ust.transform);
        g.transform.position = (ust != null ? ust.transform.position : Vector3.zero) + new Vector3(x, y, z);
        return g;
    }

    static T Ekle<T>(string ad, GameObject ust = null, float x = 0, float y = 0, float z = 0) where T : Component, new() =>
        Yeni(ad, ust, x, y, z).AddComponent<T>();

    static GameObject Kapali(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // Sets the named fields, private ones too, that the script has.
    static void Ata(object o, Dictionary<string, object> alanlar)
    {
        foreach (var a in alanlar)
            o.GetType().GetField(a.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.SetValue(o, a.Value);
    }

    public static void Menu()
    {
        var anaEkran = Yeni("AnaEkran");
        var yonet = anaEkran.AddComponent<AnaEkranYonet>();
        yonet.map = Ekle<RawImage>("Harita", anaEkran);
        yonet.slider = Ekle<Slider>("Slider", anaEkran).gameObject;
        yonet.parentToClose = Yeni("Paneller", anaEkran);
        var giris = Yeni("GirisPaneli", yonet.parentToClose);
        var lobi = Kapali(Yeni("Lobi", yonet.parentToClose));
        Ekle<RawImage>("Harita1", lobi).texture = new Texture { name = "harita1" };
        Ekle<RawImage>("Harita2", lobi).texture = new Texture { name = "harita2" };
        yonet.loading = Kapali(Yeni("Yukleniyor"));

        var hesap = Yeni("Hesap").AddComponent<prefs>();
        hesap.girisKullaniciInput = Ekle<TMP_InputField>("GirisAd", giris);
        hesap.girisIDInput = Ekle<TMP_InputField>("GirisID", giris);
        hesap.kayitKullaniciInput = Ekle<TMP_InputField>("KayitAd", giris);
        hesap.kayitIDInput = Ekle<TMP_InputField>("KayitID", giris);
        hesap.lobi = lobi;
        hesap.kapanacak = giris;
        hesap.UYARi = Kapali(Yeni("Uyari", yonet.parentToClose));
        Ata(hesap, new Dictionary<string, object> { ["girilsinmi"] = yonet });

        var sunucu = Yeni("Sunucu").AddComponent<SunucuYonet>();
        sunucu.Odaad = Ekle<TMP_InputField>("OdaAd", lobi);
        sunucu.sahne = yonet;
    }

    static Collider Kutu(GameObject g, float en, float boy, float derinlik, bool tetik = false, float yukseklik = 0)
    {
        var c = g.AddComponent<Collider>();
        c.size = new Vector3(en, boy, derinlik);
        c.center = new Vector3(0, yukseklik, 0);
        c.isTrigger = tetik;
        return c;
    }

    static GameObject Prefab(string ad, string etiket = "Untagged")
    {
        var g = new GameObject(ad) { tag = etiket };
        Motor.Prefab(g);
        return g;
    }

    // The map: the player looks along +z from (0,0,0); the enemies come from z=30.
    public static void Harita()
    {
        Kutu(Yeni("Zemin", null, 0, -0.5f, 0), 100, 1, 100);
        var hud = Yeni("HUD");
        var canBar = Ekle<Image>("CanBar", hud);
        var oyunBitti = Kapali(Yeni("OyunBitti", hud));
        var oyuncu = Yeni("Oyuncu");
        oyuncu.tag = "Player";
        oyuncu.layer = 6;
        Kutu(oyuncu, 0.6f, 1.8f, 0.6f, false, 0.9f);

        var kan = Prefab("Kan").AddComponent<ParticleSystem>();
        kan.gameObject.AddComponent<DecalDestroyer>();
        var kovan = Prefab("Kovan");
        kovan.AddComponent<Rigidbody>();
        Kutu(kovan, 0.05f, 0.05f, 0.05f);
        kovan.AddComponent<Kovan>().dusmeses = kovan.AddComponent<AudioSource>();
        var bomba = Prefab("Bomba");
        bomba.AddComponent<Rigidbody>();
        Kutu(bomba, 0.3f, 0.3f, 0.3f);
        Prefab("ThirdPersonController_LITE", "Player");

        var dusman = Prefab("Dusman", "Dusman");
        Kutu(dusman, 1, 2, 1, false, 1);
        dusman.AddComponent<NavMeshAgent>();
        dusman.AddComponent<Animator>();
        var d = dusman.AddComponent<Dusman>();
        d.Healt = canBar;
        d.Healtdusman = Ekle<Image>("DusmanCan", dusman, 0, 2.2f, 0);
        d.panel = oyunBitti;
        d.olumses = Ekle<AudioSource>("OlumSes", dusman);
        d.normalses = Ekle<AudioSource>("NormalSes", dusman);
        d.obje = oyuncu;

        var cephane = Prefab("Cephane", "cephane");
        Kutu(cephane, 1, 1, 1, false, 0.5f);
        cephane.AddComponent<Animator>();
        var uret = cephane.AddComponent<CephanelikUret>();
        uret.silah_resimleri.AddRange(new[] { "taramali", "pompali", "sniper", "tabanca" }.Select(a => new Texture { name = a }));
        uret.silah = Ekle<RawImage>("CephaneResim", cephane, 0, 1.2f, 0);
        var canKutusu = Prefab("CanKutusu");
        Kutu(canKutusu, 1, 1, 1, true, 0.5f);
        var yenile = canKutusu.AddComponent<CanYenileme>();
        yenile.canMiktari = 0.25f;
        yenile.canım = oyuncu;

        var alan = Yeni("Alan", null, 0, 1, 10);
        alan.AddComponent<alan>().panelac = d;
        Kutu(alan, 30, 6, 50, true);

        var oyun = oyuncu.AddComponent<OyunKontrolleri>();
        oyun.timertext = Ekle<TextMeshProUGUI>("Zaman", hud);
        oyun.dusmantext = Ekle<TextMeshProUGUI>("Dusman", hud);
        oyun.killtext = Ekle<TextMeshProUGUI>("Kill", hud);
        oyun.cantext = Ekle<TextMeshProUGUI>("Can", hud);
        oyun.healthBar = canBar;
        oyun.panelim = Kapali(Yeni("Durdur", hud));
        oyun.Hedef = new[] { oyuncu };
        oyun.Cikis = new[] { Yeni("Cikis1", null, -4, 0, 30), Yeni("Cikis2", null, 0, 0, 30), Yeni("Cikis3", null, 4, 0, 30) };
        oyun.Dusmanlar = new[] { dusman };

        var kamera = Ekle<Camera>("Kamera", oyuncu, 0, 1.6f, 0);
        var ortak = new Dictionary<string, object>
        {
            ["Kalan_mermimText"] = Ekle<TextMeshProUGUI>("Kalan", hud),
            ["Toplam_mermimText"] = Ekle<TextMeshProUGUI>("Toplam", hud),
            ["vur"] = Kapali(Yeni("Vur", hud)),
            ["Ocroos"] = Yeni("Nisangah", hud),
            ["Scoop"] = Kapali(Yeni("Durbun", hud)),
            ["benimCam"] = kamera,
            ["kanizi"] = kan,
            ["Kovan"] = kovan,
            ["atesEdebilirmi"] = true,
        };
        var baltaNesne = Kapali(Yeni("Balta", kamera.gameObject));
        baltaNesne.AddComponent<Animator>();
        baltaNesne.AddComponent<balta>().kanizi = kan;
        Kutu(baltaNesne, 0.6f, 0.6f, 0.8f, true).center = new Vector3(0, 0, 0.8f);
        var at = baltaNesne.AddComponent<bomba>();
        at.bombaPrefab = bomba;
        at.bombaCikisNoktasi = Yeni("BombaCikis", baltaNesne, 0, 0, 1).transform;
        oyun.silahlar = new[]
        {
            Silah<tabancali>("Tabanca", kamera, ortak, 0.2f, 7, 14),
            Kapali(Silah<keles>("Keles", kamera, ortak, 0.1f, 7, 21)),
            Kapali(Silah<pompali>("Pompali", kamera, ortak, 0.8f, 7, 14)),
            Kapali(Silah<sniper>("Sniper", kamera, ortak, 1.2f, 7, 7)),
            baltaNesne,
        };

        var uretici = Yeni("Uretici").AddComponent<spamla>();
        uretici.obje = cephane;
        uretici.CanKutu = canKutusu;
        uretici.transforms = new[] { (3, 3), (-3, 3), (3, -3), (-3, -3), (0, -4) }
            .Select((n, i) => Yeni("Nokta" + (i + 1), null, n.Item1, 0, n.Item2).transform).ToList();

        var esya = Yeni("Esya", null, 6, 0, 0);
        esya.AddComponent<AudioSource>();
        Ekle<Renderer>("EsyaGorunum", esya);
        Kutu(esya, 1, 1, 1, true, 0.5f);
        esya.AddComponent<vPickupItem>()._audioClip = new AudioClip { name = "alma", length = 1.5f };

        var yangin = Yeni("Yangin", null, -6, 0, 8);
        Kutu(yangin, 1.5f, 2, 1.5f, false, 1);
        yangin.AddComponent<ParticleSystem>().Play();
        yangin.AddComponent<ExtinguishableFire>();
        var hortum = Ekle<ParticleSystem>("Hortum", null, -6, 0.5f, 4);
        hortum.carpismaMesaji = true;
        hortum.menzil = 8;
        hortum.Play();
        hortum.gameObject.AddComponent<ParticleCollision>();
    }

    // A gun under the camera with its own sounds, muzzle flash, animator and casing point.
    static GameObject Silah<T>(string ad, Camera kamera, Dictionary<string, object> ortak, float aralik, int kalan, int toplam) where T : MonoBehaviour, new()
    {
        var g = Yeni(ad, kamera.gameObject);
        g.AddComponent<Animator>();
        var silah = g.AddComponent<T>();
        Ata(silah, ortak);
        Ata(silah, new Dictionary<string, object>
        {
            ["AtesSesi"] = Ekle<AudioSource>(ad + "Ates", g),
            ["mermiBitis"] = Ekle<AudioSource>(ad + "Bos", g),
            ["Reload"] = Ekle<AudioSource>(ad + "Dolum", g),
            ["MermiAlma"] = Ekle<AudioSource>(ad + "Alma", g),
            ["AtesEfekt"] = Ekle<ParticleSystem>(ad + "Namlu", g, 0.2f, -0.2f, 0.8f),
            ["AtesEfektR"] = Ekle<ParticleSystem>(ad + "NamluR", g, 0.2f, -0.2f, 0.8f),
            ["AtesEfektL"] = Ekle<ParticleSystem>(ad + "NamluL", g, -0.2f, -0.2f, 0.8f),
            ["kovanCıkıs"] = Yeni(ad + "KovanCikis", g, 0.5f, -0.3f, 0.6f),
            ["disaridanAtesEtmeSikligi"] = aralik,
            ["Kalan_mermim"] = kalan,
            ["Toplam_mermim"] = toplam,
        });
        return g;
    }
}
