using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins from an empty world with the menu, its own prefs file and its own log; a script
// that throws fails it.
public abstract class OyunTesti : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter eski = Console.Out;

    protected OyunTesti()
    {
        PlayerPrefs.dosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Console.SetOut(log);
        Program.Baslat();
    }

    protected void K(params string[] satirlar)
    {
        foreach (var s in satirlar) Program.Komut(s);
    }

    protected string Log() => log.ToString();

    public void Dispose()
    {
        Console.SetOut(eski);
        File.Delete(PlayerPrefs.dosya);
        Assert.DoesNotContain("Exception", Log());
    }
}

// On map 1, loaded from the menu as a player would.
public abstract class HaritaTesti : OyunTesti
{
    protected HaritaTesti() => K("tikla AnaEkran AnaEkranYonet.SahneAcnolu 1", "bekle 0.3");

    protected static GameObject[] Hepsi(string ad) => Motor.Hepsi().Where(g => g.name == ad).ToArray();
    protected static string Yazi(string ad) => Motor.Bul(ad).GetComponent<TextMeshProUGUI>().text;
    protected static float Dolu(string ad) => Motor.Bul(ad).GetComponent<Image>().fillAmount;
    protected static bool Acik(string ad) => Motor.Bul(ad).activeInHierarchy;

    // Looks at the enemy's chest and clicks.
    protected void Vur(GameObject dusman, string tus = "bas Mouse0")
    {
        var p = dusman.transform.position;
        K(FormattableString.Invariant($"bak {p.x} 1 {p.z}"), tus, "bekle 0.25");
    }
}
