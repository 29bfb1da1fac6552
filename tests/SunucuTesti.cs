/*
 * Tests room handling through the menu's Sunucu buttons. Other players are added to and removed
 * from a room with PhotonNetwork.OyuncuEkle and OyuncuCikar, and the outcome is read from the log,
 * the scene number and the spawned player objects.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SunucuTesti : OyunTesti
{
    int yuklenen;

    void OdaKur(string ad)
    {
        // The load counter only starts here, so the test can require exactly one scene load after
        // the room is set up.
        SceneManager.sceneLoaded += (s, m) => yuklenen++;
        K("tikla AnaEkran AnaEkranYonet.mapno 1", "yaz OdaAd " + ad, "tikla Sunucu SunucuYonet.KurOda", "bekle 1");
    }

    int Oyuncular() => Motor.Hepsi().Count(g => g.name == "ThirdPersonController_LITE(Clone)");

    [Fact]
    public void OdaKurulurHaritaYuklenirOyuncuDogar()
    {
        OdaKur("oda1");
        Assert.Contains("Oda kuruldu: oda1", Log());
        Assert.Equal(1, Motor.SahneNo);
        Assert.Equal(1, yuklenen);
        Assert.Equal(1, Oyuncular());
        var yer = Motor.Bul("ThirdPersonController_LITE(Clone)").transform.position;
        // The spawned player must stand between x = -3 and 2 and on a whole-number z.
        Assert.InRange(yer.x, -3, 2);
        Assert.Equal(yer.z, (int)yer.z);

        // The menu again: its new Sunucu goes, the first stays with its one connection.
        K("tikla Sunucu SunucuYonet.LeaveRoom");
        Assert.Contains("Odadan çıkıldı.", Log());
        SceneManager.LoadScene(0);
        K("bekle 0.2");
        Assert.Single(Motor.Hepsi(), g => g.name == "Sunucu");
        Assert.Single(Regex.Matches(Log(), "Sunucuya bağlandı"));
    }

    [Fact]
    public void AlinmisAdlaOdayaKatilir()
    {
        // Another player already holds oda1, so setting up a room with that name joins it and this
        // client is not master.
        PhotonNetwork.OyuncuEkle("oda1", "ayse", 1);
        OdaKur("oda1");
        Assert.Contains("Oda zaten var, odaya katılıyoruz: oda1", Log());
        Assert.False(PhotonNetwork.IsMasterClient);
        Assert.Equal(1, Motor.SahneNo);
        Assert.Equal(1, Oyuncular());
    }

    [Fact]
    public void OyuncuGelirVeGider()
    {
        OdaKur("oda1");
        var ayse = PhotonNetwork.OyuncuEkle("oda1", "ayse");
        K("bekle 0.1");
        Assert.Contains("Yeni oyuncu bağlandı: ayse", Log());
        // A single extra player is enough for the room to report itself full.
        Assert.Contains("Oda doldu! Oyun başlayabilir.", Log());
        PhotonNetwork.OyuncuCikar(ayse);
        K("bekle 0.1");
        Assert.Contains("Oyuncu ayrıldı: ayse", Log());
    }
}
