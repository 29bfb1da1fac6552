/*
 * Checks timed effects by object name and log through K commands: going to 6 0 0 hides EsyaGorunum
 * and logs its alma sound, a Kan instance lasts between 4.9 and 5.1 seconds, and Yangin's particle
 * system stops with its message logged once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EfektTesti : HaritaTesti
{
    [Fact]
    public void EsyaAlinirSesiBitinceGider()
    {
        var yabanci = new GameObject("Yabanci");
        yabanci.transform.position = new Vector3(6, 0, 0);
        yabanci.AddComponent<Collider>();
        K("bekle 0.1");
        Assert.True(Motor.Bul("EsyaGorunum").GetComponent<Renderer>().enabled);

        K("git 6 0 0");
        Assert.False(Motor.Bul("EsyaGorunum").GetComponent<Renderer>().enabled);
        Assert.Contains("Ses: Esya (alma)", Log());
        K("bekle 1.4");
        Assert.NotNull(Motor.Bul("Esya"));
        // Gone 0.2 seconds later, so Esya is destroyed between 1.4 and 1.6 seconds after the
        // pickup, not at once.
        K("bekle 0.2");
        Assert.Null(Motor.Bul("Esya"));
    }

    [Fact]
    public void KanOmruBitinceGider()
    {
        Object.Instantiate(Motor.Prefablar["Kan"], Vector3.zero, Quaternion.identity);
        K("bekle 4.9");
        Assert.NotNull(Motor.Bul("Kan(Clone)"));
        K("bekle 0.2");
        Assert.Null(Motor.Bul("Kan(Clone)"));
    }

    [Fact]
    public void HortumYanginiSondurur()
    {
        // Something else in the water's way is left alone.
        var engel = new GameObject("Engel");
        engel.transform.position = new Vector3(-6, 0, 11);
        engel.AddComponent<Collider>();
        K("bekle 1");
        Assert.False(Motor.Bul("Yangin").GetComponent<ParticleSystem>().isPlaying);
        Assert.Single(Regex.Matches(Log(), "Yangin söndü."));
    }
}
