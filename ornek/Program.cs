// The example host: does the engine's part for the game's scripts. It builds the scenes in code
// (Sahneler.cs), runs frames of 0.02 s and turns each typed line into the player's keys, clicks
// and moves; it ends at the end of input or on Application.Quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Baslat();
        string satir;
        while (!Motor.Cikis && (satir = Console.ReadLine()) != null)
        {
            try { Komut(satir); }
            catch (Exception e) { Console.WriteLine("Komut olmadı: " + (e.InnerException ?? e).Message); }
        }
    }

    // An empty world, the build list, the menu, and the first frames.
    public static void Baslat()
    {
        Motor.Sifirla();
        Motor.Sahneler.Clear();
        Motor.Sahneler.AddRange(new Action[] { Sahneler.Menu, Sahneler.Harita, Sahneler.Harita });
        Motor.SahneYukle(0);
        Bekle(0.1f);
    }

    public static void Komut(string satir)
    {
        var p = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return;
        switch (p[0])
        {
            case "bas":
                Motor.Bas(Tus(p[1])); Motor.Kare();
                Motor.Birak(Tus(p[1])); Motor.Kare();
                break;
            case "tut": Motor.Bas(Tus(p[1])); Motor.Kare(); break;
            case "birak": Motor.Birak(Tus(p[1])); Motor.Kare(); break;
            case "bekle": Bekle(Sayi(p[1])); break;
            case "yaz": Motor.Bul(p[1]).GetComponent<TMP_InputField>().text = string.Join(" ", p.Skip(2)); break;
            case "tikla": Tikla(p); Motor.Kare(); break;
            case "git": Motor.Bul("Oyuncu").transform.position = Konum(p); Motor.Kare(); break;
            case "bak":
                var kamera = Motor.Bul("Kamera").transform;
                kamera.rotation = Quaternion.LookRotation(Konum(p) - kamera.position);
                break;
            case "durum": Durum(p.Skip(1).ToList()); break;
            default: Console.WriteLine("Bilinmeyen komut: " + p[0]); break;
        }
    }

    static void Bekle(float saniye)
    {
        for (int i = 0; i < Math.Round(saniye / Motor.Adim) && !Motor.Cikis; i++) Motor.Kare();
    }

    static KeyCode Tus(string ad) => Enum.Parse<KeyCode>(ad);
    static float Sayi(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static Vector3 Konum(string[] p) => new Vector3(Sayi(p[1]), Sayi(p[2]), Sayi(p[3]));
    static string Yaz(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    // As a UI button's click: OBJECT Type.Method [ARG], ARG a number, a word or an object's name.
    static void Tikla(string[] p)
    {
        var ad = p[2].Split('.');
        var bilesen = Motor.Bul(p[1]).GetComponent(ad[0]);
        var yontem = bilesen.GetType().GetMethod(ad[1]);
        var tur = yontem.GetParameters().Select(x => x.ParameterType).FirstOrDefault();
        object arg = tur == null ? null
            : tur == typeof(GameObject) ? Motor.Bul(p[3])
            : typeof(Component).IsAssignableFrom(tur) ? Motor.Bul(p[3]).GetComponent(tur.Name)
            : Convert.ChangeType(p[3], tur, CultureInfo.InvariantCulture);
        yontem.Invoke(bilesen, tur == null ? null : new[] { arg });
    }

    static void Durum(List<string> adlar)
    {
        if (adlar.Count == 0)
        {
            Console.WriteLine($"sahne {Motor.SahneNo}, zaman ölçeği {Yaz(Time.timeScale)}");
            foreach (var g in Motor.Hepsi())
            {
                if (g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI t) Console.WriteLine($"{g.name}={t.text}");
                if (g.GetComponent<Image>() is Image i) Console.WriteLine($"{g.name}={Yaz(i.fillAmount)}");
            }
            return;
        }
        foreach (var ad in adlar)
        {
            var g = Motor.Bul(ad);
            if (g == null) { Console.WriteLine($"{ad}: yok"); continue; }
            var s = $"{ad}: {(g.activeInHierarchy ? "açık" : "kapalı")} {g.transform.position}";
            if (g.GetComponent<TMP_InputField>() is TMP_InputField f) s += " " + f.text;
            if (g.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI t) s += " " + t.text;
            if (g.GetComponent<Image>() is Image i) s += " " + Yaz(i.fillAmount);
            if (g.GetComponent<Slider>() is Slider sl) s += " " + Yaz(sl.value);
            if (g.GetComponent<RawImage>() is RawImage r) s += " " + r.texture?.name;
            Console.WriteLine(s);
        }
    }
}
