/*
 * Registers ali and veli through Hesap, checks that a wrong ID shows Uyari while the right one
 * opens Lobi, then restarts with Program.Baslat and expects B to list both.
 */
using UnityEngine;
using Xunit;

public class HesapTesti : OyunTesti
{
    [Fact]
    public void KayitGirisVeListe()
    {
        K("yaz KayitAd ali", "yaz KayitID 42", "tikla Hesap prefs.KayitOl",
          "yaz KayitAd veli", "yaz KayitID 7", "tikla Hesap prefs.KayitOl");
        Assert.Contains("Kayıt eklendi: ali", Log());

        K("yaz GirisAd ali", "yaz GirisID 41", "tikla Hesap prefs.GirisYap");
        Assert.True(Motor.Bul("Uyari").activeSelf);
        Assert.False(Motor.Bul("Lobi").activeSelf);

        K("yaz GirisID 42", "tikla Hesap prefs.GirisYap");
        Assert.True(Motor.Bul("Lobi").activeSelf);
        Assert.False(Motor.Bul("GirisPaneli").activeSelf);

        // A new run reads the list back from the prefs file.
        Program.Baslat();
        // Emptied so the names checked next come from the restarted run alone.
        log.GetStringBuilder().Clear();
        K("bas B");
        Assert.Contains("Kullanıcı: ali", Log());
        Assert.Contains("Kullanıcı: veli", Log());
    }
}
