/*
 * Local sign-up and log-in. Accounts are kept as one JSON list in PlayerPrefs under a single key,
 * loaded on Start and rewritten in full on each registration. GirisYap scans the loaded list for
 * an entry whose name and id both equal the typed values. On a match it opens the lobby, hides a
 * panel and copies the pair into the static GirisVerisi fields; otherwise it shows a warning.
 * Pressing B logs every stored name.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;

// Tek kullanıcı bilgisi
[System.Serializable]
public class Kullanici
{
    public string kullaniciAdi;
    public string id;
}

// Tüm kullanıcıların listesi
[System.Serializable]
public class KullaniciListesi
{
    /// <summary>
    /// JsonUtility writes this list as the object's only field, so the saved text holds every
    /// account.
    /// </summary>
    public List<Kullanici> liste = new List<Kullanici>();
}

public class prefs : MonoBehaviour
{
    public TMP_InputField kayitKullaniciInput;
    public TMP_InputField kayitIDInput;
    public GameObject lobi;
    public GameObject kapanacak;
    public GameObject UYARi;
    public TMP_InputField girisKullaniciInput;
    public TMP_InputField girisIDInput;
    [SerializeField]
    AnaEkranYonet girilsinmi;
    // PlayerPrefs anahtarı
    private string prefsKey = "KullaniciListesi";
    /// <summary>
    /// Replaced by ListeyiYukle; before Start runs it holds an empty list.
    /// </summary>
    private KullaniciListesi kayitliKullanicilar = new KullaniciListesi();

    void Start()
    {
        ListeyiYukle();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.B))
        {
            ListeyiYazdir();
        }
    }

    // PlayerPrefs'ten listeyi yükle
    void ListeyiYukle()
    {
        if (PlayerPrefs.HasKey(prefsKey))
        {
            string json = PlayerPrefs.GetString(prefsKey);
            kayitliKullanicilar = JsonUtility.FromJson<KullaniciListesi>(json);
        }
        else
        {
            kayitliKullanicilar = new KullaniciListesi();
        }
    }

    // Kayıt olma fonksiyonu
    public void KayitOl()
    {
        // There is no duplicate check, so the same name can be stored twice; GirisYap accepts the
        // first entry matching both fields.
        Kullanici yeniKullanici = new Kullanici();
        yeniKullanici.kullaniciAdi = kayitKullaniciInput.text;
        yeniKullanici.id = kayitIDInput.text;

        // Listeye ekle
        kayitliKullanicilar.liste.Add(yeniKullanici);

        // JSON olarak serialize et
        string json = JsonUtility.ToJson(kayitliKullanicilar);

        // PlayerPrefs'e kaydet
        PlayerPrefs.SetString(prefsKey, json);
        PlayerPrefs.Save();

        Debug.Log("Kayıt eklendi: " + yeniKullanici.kullaniciAdi);
    }

    // Giriş yapma fonksiyonu
    public void GirisYap()
    {
        string girilenAd = girisKullaniciInput.text;
        string girilenID = girisIDInput.text;

        // Listeyi kontrol et
        foreach (Kullanici k in kayitliKullanicilar.liste)
        {
            // == compares exactly and is case-sensitive, so "Ab" and "ab" differ.
            if (k.kullaniciAdi == girilenAd && k.id == girilenID)
            {

                girilsinmi.ac(lobi);
                girilsinmi.kapa(kapanacak);
                GirisVerisi.kullaniciAdi = girisKullaniciInput.text;
                GirisVerisi.kullaniciID = girisIDInput.text;
                return;
            }
        }
        // Reached only when no entry matched, which includes an empty list.
        UYARi.SetActive(true);

    }

    // Listeyi göster
    public void ListeyiYazdir()
    {
        if (kayitliKullanicilar.liste.Count == 0)
        {
            Debug.Log("Hiç kayıt yok.");
            return;
        }

        Debug.Log("📋 Kayıtlı Kullanıcılar:");
        foreach (Kullanici k in kayitliKullanicilar.liste)
        {
            Debug.Log("Kullanıcı: " + k.kullaniciAdi);
        }
    }
}
    
public class GirisVerisi : MonoBehaviour
{
    /// <summary>
    /// These fields are static, so the values outlive scene loads and need no instance of this
    /// component.
    /// </summary>
    public static string kullaniciAdi;
    public static string kullaniciID; 

}
