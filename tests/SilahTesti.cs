/*
 * Tests weapons on map 1 by sending the same text commands a player's input would (look at a
 * point, press, hold, release, wait) and then reading component fields, UI text and the captured
 * log. Sounds are checked through the "Ses: " lines in that log. Each test starts from a fresh
 * world, so ammo fields set directly on weapon components do not carry into other tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SilahTesti : HaritaTesti
{
    /// <summary>
    /// Finds any scene object by name and returns one of its components, so it serves for the
    /// camera, particle systems and animators as well as weapons.
    /// </summary>
    static T Silah<T>(string ad) => Motor.Bul(ad).GetComponent<T>();
    static Camera Kamera => Silah<Camera>("Kamera");

    [Fact]
    public void VurusHasarVeMermi()
    {
        // The 2.5 s wait comes before the enemy lookup, so at least one "Dusman(Clone)" must exist
        // by then.
        K("bekle 2.5");
        var dusman = Hepsi("Dusman(Clone)")[0];
        Vur(dusman, "bas Mouse0");
        // After one pistol hit, the enemy's first child Image shows 0.6 to three decimals and the
        // magazine label reads 6.
        Assert.Equal(0.6f, dusman.GetComponentsInChildren<UnityEngine.UI.Image>()[0].fillAmount, 3);
        Assert.Equal("6", Yazi("Kalan"));
        Assert.Contains("Ses: TabancaAtes", Log());
        Assert.NotEmpty(Hepsi("Kovan(Clone)"));
        Assert.False(Acik("Vur"));
        Vur(dusman);
        // A second hit must leave both muzzle particle systems playing.
        Assert.True(Silah<ParticleSystem>("TabancaNamluR").isPlaying && Silah<ParticleSystem>("TabancaNamluL").isPlaying);

        // Keles fires while held, spaced by its interval.
        K("bas Alpha2");
        Assert.False(Acik("Tabanca"));
        Vur(dusman, "tut Mouse0");
        K("bekle 0.25", "birak Mouse0");
        // Mouse0 is held through the 0.25 s wait inside Vur and 0.25 s more, so the check takes a
        // range rather than one count.
        Assert.InRange(int.Parse(Yazi("Kalan")), 1, 3);

        // With the shotgun magazine at zero, firing logs only the empty sound, never the firing
        // sound.
        Silah<pompali>("Pompali").Kalan_mermim = 0;
        K("bas Alpha3", "bas Mouse0");
        Assert.Contains("Ses: PompaliBos", Log());
        Assert.DoesNotContain("Ses: PompaliAtes", Log());
    }

    [Fact]
    public void BosaAtisDaMermiHarcar()
    {
        // Aims at a far point so the shots hit nothing, yet every weapon's label still reads 6
        // after its one shot.
        K("bak 0 1.6 100");
        foreach (var (tus, ad) in new[] { ("Alpha1", "Tabanca"), ("Alpha2", "Keles"), ("Alpha3", "Pompali"), ("Alpha4", "Sniper") })
        {
            K("bas " + tus, "bas Mouse0");
            Assert.Equal("6", Yazi("Kalan"));
            Assert.Contains("Ses: " + ad + "Ates", Log());
        }
    }

    [Fact]
    public void NisanAlma()
    {
        // Holding the right button narrows the view from 60 to 40 and hides the crosshair; the
        // sniper narrows it to 10 and shows its scope.
        K("tut Mouse1");
        Assert.Equal(40f, Kamera.fieldOfView);
        Assert.False(Acik("Nisangah"));
        K("birak Mouse1");
        Assert.Equal(60f, Kamera.fieldOfView);
        Assert.True(Acik("Nisangah"));
        K("bas Alpha4", "tut Mouse1");
        Assert.Equal(10f, Kamera.fieldOfView);
        Assert.True(Acik("Durbun"));
    }

    [Fact]
    public void DoldurmaKurallari()
    {
        var tabanca = Silah<tabancali>("Tabanca");
        var keles = Silah<keles>("Keles");
        var pompali = Silah<pompali>("Pompali");
        var sniper = Silah<sniper>("Sniper");
        (tabanca.Kalan_mermim, tabanca.Toplam_mermim) = (0, 3);
        (keles.Kalan_mermim, keles.Toplam_mermim) = (2, 3);
        (pompali.Kalan_mermim, pompali.Toplam_mermim) = (2, 4);
        (sniper.Kalan_mermim, sniper.Toplam_mermim) = (0, 3);
        // Each reload gets 0.5 s; for example the pistol's 0 loaded and 3 spare become 3 and 0.
        K("bas R", "bekle 0.5");
        Assert.Equal((3, 0), (tabanca.Kalan_mermim, tabanca.Toplam_mermim));
        K("bas Alpha2", "bas R", "bekle 0.5");
        Assert.Equal((5, 0), (keles.Kalan_mermim, keles.Toplam_mermim));
        K("bas Alpha3", "bas R", "bekle 0.5");
        Assert.Equal((6, 0), (pompali.Kalan_mermim, pompali.Toplam_mermim));
        // With 6 loaded and 5 spare, this reload moves only one round, ending at 7 and 4.
        pompali.Toplam_mermim = 5;
        K("bas R", "bekle 0.5");
        Assert.Equal((7, 4), (pompali.Kalan_mermim, pompali.Toplam_mermim));
        K("bas Alpha4", "bas R", "bekle 0.5");
        Assert.Equal((3, 0), (sniper.Kalan_mermim, sniper.Toplam_mermim));
    }

    [Fact]
    public void CephaneTuruneGoreMermi()
    {
        var turler = new Dictionary<string, int>();
        CephanelikUret tabancalik = null;
        // Spawns crates along x = 20, giving each 0.02 s to pick a weapon type, until four types
        // are seen or 200 tries are used.
        for (int i = 0; i < 200 && turler.Count < 4; i++)
        {
            var c = Object.Instantiate(Motor.Prefablar["Cephane"], new Vector3(20, 0, i), Quaternion.identity).GetComponent<CephanelikUret>();
            K("bekle 0.02");
            turler[c.olusan_Silah] = c.olusan_Mermilik;
            if (c.olusan_Silah == "tabanca") tabancalik = c;
        }
        Assert.Equal(new Dictionary<string, int> { ["taramali"] = 40, ["pompali"] = 20, ["sniper"] = 15, ["tabanca"] = 25 }, turler);

        tabancalik.transform.position = new Vector3(0, 0, 2);
        K("bak 0 0.5 2", "bas E");
        Assert.Equal("39", Yazi("Toplam"));
        Assert.Contains("Ses: TabancaAlma", Log());
        // A destroyed Unity object compares equal to null through Unity's == operator, so this
        // shows the pickup removed the crate.
        Assert.True(tabancalik == null);
    }

    [Fact]
    public void BaltaOldururBombaItilir()
    {
        K("bas Alpha5", "bak 5 1.6 0", "bas Mouse0");
        Assert.True(Silah<Animator>("Balta").GetBool("saldir"));
        var bomba = Motor.Bul("Bomba(Clone)").transform;
        Assert.Equal(1f, bomba.position.x, 1);
        K("bekle 0.3");
        Assert.False(Silah<Animator>("Balta").GetBool("saldir"));
        // After the swing the bomb has moved past x = 1.05 while z stays near zero.
        Assert.True(bomba.position.x > 1.05f && System.Math.Abs(bomba.position.z) < 0.01f);

        // The kill counter, empty health bar and blood object are all checked 0.1 s after an enemy
        // spawns at x = 1.
        var dusman = Object.Instantiate(Motor.Prefablar["Dusman"], new Vector3(1, 0, 0), Quaternion.identity);
        K("bekle 0.1");
        Assert.Equal("1", Yazi("Kill"));
        Assert.Equal(0f, dusman.GetComponentsInChildren<UnityEngine.UI.Image>()[0].fillAmount);
        Assert.NotNull(Motor.Bul("Kan(Clone)"));
    }

    [Fact]
    public void KovanDusunceSesVerirGider()
    {
        Object.Instantiate(Motor.Prefablar["Kovan"], new Vector3(2, 1, 2), Quaternion.identity);
        // A casing dropped from height 1 is silent for the first 0.3 s, has sounded by 0.6 s and
        // is gone by 1.6 s.
        K("bekle 0.3");
        Assert.DoesNotContain("Ses: Kovan(Clone)", Log());
        K("bekle 0.3");
        Assert.Contains("Ses: Kovan(Clone)", Log());
        K("bekle 1");
        Assert.Null(Motor.Bul("Kovan(Clone)"));
    }
}
