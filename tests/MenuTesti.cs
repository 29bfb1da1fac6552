/*
 * Drives AnaEkranYonet handlers on AnaEkran: picking Harita2 and map 2 then SahneAc shows
 * Yukleniyor and slider progress before scene 2 loads without Yukleniyor, and SahneAcnolu 1 loads
 * scene 1 at full time scale, while tercih kal does not quit but tercih cik does.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTesti : OyunTesti
{
    [Fact]
    public void SecilenHaritaYuklenirPanellerKapanir()
    {
        K("tikla AnaEkran AnaEkranYonet.mapdegis Harita2", "tikla AnaEkran AnaEkranYonet.mapno 2", "tikla AnaEkran AnaEkranYonet.SahneAc");
        Assert.Equal("harita2", Motor.Bul("Harita").GetComponent<RawImage>().texture.name);
        Assert.True(Motor.Bul("Yukleniyor").activeSelf);
        K("bekle 0.06");
        Assert.Equal(0.5f, Motor.Bul("Slider").GetComponent<Slider>().value, 3);

        K("bekle 2");
        Assert.Equal(2, Motor.SahneNo);
        Assert.NotNull(Motor.Bul("Zaman"));
        Assert.Null(Motor.Bul("Yukleniyor"));
        K("tikla AnaEkran AnaEkranYonet.ac Lobi", "bekle 1");
        Assert.False(Motor.Bul("Lobi").activeSelf);
        Assert.False(Motor.Bul("GirisPaneli").activeSelf);
    }

    [Fact]
    public void SahneAcnoluZamaniAcarTercihCikar()
    {
        // Time is stopped first, so the later check shows the load brings the scale back to 1.
        Time.timeScale = 0;
        K("tikla AnaEkran AnaEkranYonet.SahneAcnolu 1", "bekle 0.2");
        Assert.Equal(1, Motor.SahneNo);
        Assert.Equal(1f, Time.timeScale);
        K("tikla AnaEkran AnaEkranYonet.tercih kal");
        Assert.False(Motor.Cikis);
        K("tikla AnaEkran AnaEkranYonet.tercih cik");
        Assert.True(Motor.Cikis);
    }
}
