/*
 * Match controller for one scene. Update reads number keys to switch weapons, Escape to pause, H
 * to spend a health pack, and redraws the elapsed clock each frame. An endless coroutine spawns
 * enemies from random exits toward random targets and counts them. kilartır and canartır let other
 * code raise the kill and pack counters. A pack goes through canbas into a delayed coroutine that
 * raises the health bar fill. Pausing sets Time.timeScale to zero, which also holds every
 * WaitForSeconds here.
 */
using Photon.Pun;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OyunKontrolleri : MonoBehaviour
{


    public TextMeshProUGUI timertext;
    private float timer;
    public GameObject[] silahlar;
    [Header("dusman Ayarı")]
    public GameObject[] Hedef;
    public GameObject[] Cikis;
    public GameObject[] Dusmanlar;
    public GameObject panelim;
    CanYenileme canke;
    public float canMiktari;
    public bool menuAcik = false;
    public int dusmansay;
    public int killsay;
    public int cansay;
    public TextMeshProUGUI dusmantext;
    public TextMeshProUGUI killtext;
    public TextMeshProUGUI cantext;
    public Image healthBar;

    /// <summary>
    /// Set once the spawn coroutine has started, so Start never launches a second loop.
    /// </summary>
    private bool ajanOlusturCalisiyor = false;





    void Start()
    {
        if (!ajanOlusturCalisiyor)
        {
            StartCoroutine(AjanOlustur());
            ajanOlusturCalisiyor = true;
        }
    }


    private void Update()
    {
        // Keys 1 to 5 pass slot numbers 1 to 5; SilahDegis turns them into array indexes 0 to 4.
        if (Input.GetKeyDown(KeyCode.Alpha1)) SilahDegis(1);
        if (Input.GetKeyDown(KeyCode.Alpha2)) SilahDegis(2);
        if (Input.GetKeyDown(KeyCode.Alpha3)) SilahDegis(3);
        if (Input.GetKeyDown(KeyCode.Alpha4)) SilahDegis(4);
        if (Input.GetKeyDown(KeyCode.Alpha5)) SilahDegis(5);
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            panelAc();
        }
        // H uses a pack that a box handed over, after the box itself is gone.
        if (Input.GetKeyDown(KeyCode.H)) canbas(canMiktari);

        // The clock starts again with each scene load, e.g. 125.4 s into the match reads "02:05".
        timer = Time.timeSinceLevelLoad;
        int dakika = Mathf.FloorToInt(timer / 60);
        int saniye = Mathf.FloorToInt(timer % 60);
        timertext.text = string.Format("{0:00}:{1:00}", dakika, saniye);
    }





    /// <summary>
    /// A pack is spent at once when cansay is above zero; the health bar rises two seconds later.
    /// </summary>
    public void canbas(float can)
    {
        if (cansay > 0)
        {
            cansay--;
            cantext.text = cansay.ToString();
            StartCoroutine(canbaske(can));
            Debug.Log(can);
        }
        else
        {
            Debug.Log("can yokdur");
        }
    }
    /// <summary>
    /// The wait counts scaled time. Example: fill 0.8 plus 0.3 becomes 1.1, which is then clamped
    /// to 1.
    /// </summary>
    IEnumerator canbaske(float canMiktari)
    {
        yield return new WaitForSeconds(2f);
        healthBar.fillAmount += canMiktari;

        // Can miktarı 0 ile 1 arasında sınırlandırılır
        healthBar.fillAmount = Mathf.Clamp01(healthBar.fillAmount);
        Debug.Log("can artıldı");
    }



    public void kilartır()
    {
        killsay++;
        killtext.text = killsay.ToString();
    }
    public void canartır()
    {
        cansay++;
        cantext.text = cansay.ToString() ;
    }




    void panelAc()
    {
        if (!menuAcik)
        {
            panelim.SetActive(true);
            Time.timeScale = 0f;
            menuAcik = true;
        }
        else
        {
            panelim.SetActive(false);
            Time.timeScale = 1f;
            menuAcik = false;
        }
    }


    /// <summary>
    /// Each pass picks exit, target and enemy type independently. The first spawn comes 2 s after
    /// Start, then one every 3 s. All three arrays need at least one entry, and each enemy prefab
    /// needs a Dusman component.
    /// </summary>
    IEnumerator AjanOlustur()
    {
        yield return new WaitForSeconds(2f);

        while (true)
        {
            int hedef = Random.Range(0, Hedef.Length);
            int cikis = Random.Range(0, Cikis.Length);
            int dusmantür = Random.Range(0, Dusmanlar.Length);

            GameObject dusmanÜret = Instantiate(Dusmanlar[dusmantür], Cikis[cikis].transform.position, Quaternion.identity);

            dusmanÜret.GetComponent<Dusman>().Hedef(Hedef[hedef]);
            dusmansay++;
            dusmantext.text = dusmansay.ToString();
            yield return new WaitForSeconds(3f);

        }
    }



    /// <summary>
    /// Every weapon is hidden first, so a number with no slot leaves none visible, e.g. 5 when
    /// there are four weapons.
    /// </summary>
    void SilahDegis(int SilahNum)
    {
        for (int i = 0; i < silahlar.Length; i++)
        {
            silahlar[i].SetActive(false);
        }

        if (SilahNum - 1 >= 0 && SilahNum - 1 < silahlar.Length)
        {
            silahlar[SilahNum - 1].SetActive(true);
        }
    }


    public void BastaBasla(int sahne)
    {
        SceneManager.LoadScene(sahne);
        // Restoring the time scale matters when this is called from the paused menu. LoadScene
        // finishes on a later frame, so this line still runs.
        Time.timeScale = 1f;
    }
}
