/*
 * Runs the menu: it stores a chosen scene index and preview image, shows or hides objects, quits,
 * and loads a scene asynchronously behind a loading screen and progress slider. Because the object
 * persists across loads, coroutines started by SahneAc or SahneAcnolu keep running afterward, one
 * of them deactivating parentToClose's children every second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AnaEkranYonet : MonoBehaviour
{
    public RawImage map;
    public GameObject loading;
    public GameObject slider;
    public int sahnenom;

    public GameObject parentToClose; // Bu objenin altındaki childlar kapatılacak
    void Start()
    {
        // Without this, loading a scene would destroy this object and stop its loading coroutines.
        DontDestroyOnLoad(gameObject);
    }
    public void TumCocuklariKapatPerformansli(GameObject parentObject)
    {
        Transform parentTransform = parentObject.transform;

        for (int i = parentTransform.childCount - 1; i >= 0; i--)
        {
            Transform child = parentTransform.GetChild(i);
            child.gameObject.SetActive(false);
        }

        CancelInvoke("BilgiKontrolEt");
    }

    public void mapno(int no)
    {
        // SahneAc later loads the scene at this build index.
        sahnenom = no;
        Debug.Log(sahnenom);
    }
    public void mapdegis(RawImage obje)
    {
        map.texture = obje.texture;
    }

    public void ac(GameObject obje)
    {
        obje.SetActive(true);
    }
    public void kapa(GameObject obje) { obje.SetActive(false); }
    public void SahneAcnolu(int id)
    {
        Time.timeScale = 1;
        loading.SetActive(true);
        StartCoroutine(LoadAsync(id));
        slider.SetActive(true);
        StartCoroutine(CocuklariKapatRutini());
    }
    public void SahneAc()
    {
        Time.timeScale= 1;
        loading.SetActive(true);
        StartCoroutine(LoadAsync(sahnenom));
        slider.SetActive(true);
        StartCoroutine(CocuklariKapatRutini());
    }

    IEnumerator CocuklariKapatRutini()
    {
        // Nothing ends this loop; it runs until the object is destroyed.
        while (true) // her saniye çocuklar kontrol edilir
        {
            TumCocuklariKapatPerformansli(parentToClose);
            yield return new WaitForSeconds(1f); // 1 saniye bekle
        }
    }
    public void tercih(string tercihim)
    {
        if (tercihim == "cik")
        {
            Application.Quit();
        }
    }

    IEnumerator LoadAsync(int ID)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(ID);
        operation.allowSceneActivation = false; // Sahneyi otomatik olarak göstermeyeceğiz
        
        while (!operation.isDone)
        {
            // Held back from activation, progress stops at 0.9, so dividing by 0.9 scales it to
            // 0..1: 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.GetComponent<Slider>().value = progress;

            // Allowing activation here lets isDone become true, which ends the loop.
            if (operation.progress >= 0.9f)
            {
                // Yükleme tamamlandığında sahneyi göstereceğiz
                operation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
