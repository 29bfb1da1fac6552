/*
 * Plays a loaded map through K commands and checks rules by object name, UI text and bar fill:
 * Dusman clones appear and move, CanKutusu and Cephane clones land on Nokta points, CanBar drains
 * until OyunBitti opens with time stopped, a dead Dusman counts once, Escape pauses, packs heal
 * late and once, and leaving the area ends the game.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Xunit;

public class MacTesti : HaritaTesti
{
    [Fact]
    public void DusmanlarVeKutularDogar()
    {
        K("bekle 2.2");
        Assert.Single(Hepsi("Dusman(Clone)"));
        var ilk = Hepsi("Dusman(Clone)")[0];
        var z = ilk.transform.position.z;
        K("bekle 3");
        Assert.Equal(2, Hepsi("Dusman(Clone)").Length);
        Assert.Equal("2", Yazi("Dusman"));
        // Three seconds on, the first clone is more than 5 units further toward negative z.
        Assert.True(ilk.transform.position.z < z - 5);

        K("bekle 10");
        var noktalar = Enumerable.Range(1, 5).Select(i => Motor.Bul("Nokta" + i).transform.position.ToString()).ToList();
        // Positions are compared as ToString text, rounded to two decimals, and exactly one clone
        // of each box must sit on a Nokta point.
        Assert.Single(Hepsi("CanKutusu(Clone)"), g => noktalar.Contains(g.transform.position.ToString()));
        Assert.Single(Hepsi("Cephane(Clone)"), g => noktalar.Contains(g.transform.position.ToString()));
    }

    [Fact]
    public void TemasCaniBitirirOyunBiter()
    {
        K("bekle 13");
        Assert.Equal(0.9f, Dolu("CanBar"), 3);
        Assert.False(Acik("OyunBitti"));
        K("bekle 30");
        Assert.Equal(0f, Dolu("CanBar"));
        Assert.True(Acik("OyunBitti"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Ses: OlumSes", Log());
    }

    [Fact]
    public void OlenDusmanBirKezSayilir()
    {
        K("bekle 2.5");
        var dusman = Hepsi("Dusman(Clone)")[0];
        // Three hits are enough to kill: the kill count reads 1 and the clone's first Image bar is
        // empty.
        for (int i = 0; i < 3; i++) Vur(dusman);
        var yer = dusman.transform.position;
        Assert.Equal("1", Yazi("Kill"));
        Assert.Equal(0f, dusman.GetComponentsInChildren<Image>()[0].fillAmount, 3);
        // A fourth hit on the dead one adds no kill and leaves its position as it was.
        Vur(dusman);
        Assert.Equal("1", Yazi("Kill"));
        Assert.Equal(yer.ToString(), dusman.transform.position.ToString());

        var d = dusman.GetComponent<Dusman>();
        d.seskapa();
        Assert.True(d.olumses.mute && d.normalses.mute);
        d.seskapa();
        Assert.False(d.olumses.mute || d.normalses.mute);
        K("bekle 3.5");
        Assert.True(dusman == null);
        Assert.Contains("Ses: OlumSes", Log());
    }

    [Fact]
    public void DurdurVeDevam()
    {
        K("bas Escape");
        Assert.True(Acik("Durdur"));
        Assert.Equal(0f, Time.timeScale);
        K("bas Escape");
        Assert.False(Acik("Durdur"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void KutuAlinirPaketKullanilir()
    {
        var kutu = Motor.Prefablar["CanKutusu"];
        UnityEngine.Object.Instantiate(kutu, new Vector3(3, 0, 3), Quaternion.identity);
        UnityEngine.Object.Instantiate(kutu, new Vector3(-3, 0, 3), Quaternion.identity);
        K("bas H");
        Assert.Contains("can yokdur", Log());

        K("git 3 0 3");
        Assert.Equal("1", Yazi("Can"));
        Assert.Single(Hepsi("CanKutusu(Clone)"));

        // One pack heals once, though H is pressed twice and a box still lies about.
        Motor.Bul("CanBar").GetComponent<Image>().fillAmount = 0.5f;
        K("bas H", "bas H", "bekle 1.8");
        // Still 0.5 after 1.8 seconds and 0.75 by 2.1, so the heal of 0.25 lands in that window.
        Assert.Equal(0.5f, Dolu("CanBar"));
        K("bekle 0.3");
        Assert.Equal(0.75f, Dolu("CanBar"), 3);
        Assert.Equal("0", Yazi("Can"));

        // With every box picked up, H still uses the pack.
        K("git -3 0 3", "bas H", "bekle 2.1");
        Assert.Empty(Hepsi("CanKutusu(Clone)"));
        Assert.Equal(1f, Dolu("CanBar"), 3);
        Assert.Equal("0", Yazi("Can"));
    }

    [Fact]
    public void AlanDisiOyunuBitirirBastanBaslanir()
    {
        K("git 0 0 -30");
        Assert.True(Acik("OyunBitti"));
        Assert.Equal(0f, Time.timeScale);
        K("tikla Oyuncu OyunKontrolleri.BastaBasla 1", "bekle 0.1");
        // BastaBasla with 1 loads scene 1 and puts the time scale back to 1.
        Assert.Equal(1, Motor.SahneNo);
        Assert.False(Acik("OyunBitti"));
        Assert.Equal(1f, Time.timeScale);
    }
}
