/*
 * Drives a scoped rifle from player input every frame. Holding the left button fires at the
 * interval in disaridanAtesEtmeSikligi, the right button switches to the scope view, R reloads
 * after a delay, and E picks up ammo boxes in front of the camera. Firing spends Kalan_mermim,
 * reloading moves rounds from Toplam_mermim into it up to maxMermi, and pickups add to
 * Toplam_mermim, with each step rewriting its TextMeshPro label. Hits come from a ray out of
 * benimCam's centre, and objects tagged "Dusman" take SilahGucu through their Dusman component.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections;
using System.Collections.Generic;

public class sniper : MonoBehaviour
{
    public int Kalan_mermim;
    public int fark;
    public bool Kovancıksınmı;
    public GameObject kovanCıkıs;
    public GameObject Kovan;

    public GameObject vur;
    public bool atesEdebilirmi;  
    /// <summary>
    /// Holds the next Time.time at which the trigger may act. Each shot and each empty click sets
    /// it to the current time plus disaridanAtesEtmeSikligi.
    /// </summary>
    private float İceridenAtesEtmeSikligi; 
    public float disaridanAtesEtmeSikligi; 

    public float menzil;
    public Camera benimCam;

    /// <summary>
    /// Start copies the camera's field of view into this, but the scope then always writes 10 on
    /// press and 60 on release.
    /// </summary>
    float yaklaşma;

    public AudioSource AtesSesi;
    public AudioSource mermiBitis;
    public AudioSource Reload;
    public AudioSource MermiAlma;

    public GameObject cephane;
    public GameObject Ocroos;
    public GameObject Scoop;
    public ParticleSystem AtesEfekt;
    public ParticleSystem kanizi;

    public Animator silahsekme;
    public TextMeshProUGUI Kalan_mermimText;
    public TextMeshProUGUI Toplam_mermimText;

    public int Toplam_mermim;

    public float SilahGucu = 100f; // Bu silahın gücünü burada ayarlayın
    public int maxMermi = 7; // Reload işlemi için magazin kapasitesi
    void Start()
    {
        silahsekme = GetComponent<Animator>();
        yaklaşma = benimCam.fieldOfView;
        // The labels show these starting counts until the first shot, reload or pickup, because
        // only those steps rewrite them.
        Toplam_mermimText.text = Toplam_mermim + "";
        Kalan_mermimText.text = Kalan_mermim + "";
    }

    void Update()
    {
        
        // GetKey is true on every held frame, so holding the button fires again each time the
        // interval passes. For example, with an interval of 1.5 the shots come 1.5 s apart.
        if (Input.GetKey(KeyCode.Mouse0) && atesEdebilirmi && Time.time > İceridenAtesEtmeSikligi)
        {
            // Only a count of exactly 0 plays the empty sound. AtesEt spends a round, hit or miss.
            if (Kalan_mermim == 0)
            {
                mermiBitis.Play();
                // Held on an empty magazine, the click too waits out the interval.
                İceridenAtesEtmeSikligi = Time.time + disaridanAtesEtmeSikligi;
            }

            else
            {
                AtesSesi.Play();


                AtesEt();
                İceridenAtesEtmeSikligi = Time.time + disaridanAtesEtmeSikligi;



                // The flag stays set during firing and is cleared only through the release branch
                // below.
                silahsekme.SetBool("atesetme", true);

            }


        }
        else if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            // This else branch runs on the release frame because GetKey is false then, so the
            // firing flag drops 0.1 s after release.
            StartCoroutine(AtesEtmeAnimasyonuBitir());
        }
        
        if(Input.GetKeyDown(KeyCode.Mouse1))
        {
            Scoop.SetActive(true);
           
            // The scoped view switches away from the unscoped mask -1, which renders every layer,
            // and narrows the field of view to 10.
            benimCam.cullingMask = -161;
            Ocroos.SetActive(false);
            yaklaşma = 10;
            benimCam.fieldOfView = yaklaşma ;
        }
         if(Input.GetKeyUp(KeyCode.Mouse1))
        {
            // Release always restores 60, not the field of view read in Start.
            yaklaşma = 60;
            Scoop.SetActive(false);
            Ocroos.SetActive(true);
            benimCam.cullingMask = -1;
            benimCam.fieldOfView = yaklaşma ;
            
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            // Each press starts its own coroutine, so two presses within 0.5 s each run the reload
            // check after their own wait.
            StartCoroutine(RloadYap());
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            MermiAl();
        }
        
    }

    private IEnumerator AtesEtmeAnimasyonuBitir()
    {
        // Animasyon bittiğinde silahsekme'yi false olarak ayarlayın
        yield return new WaitForSeconds(0.1f); // Animasyon süresine göre bu bekleme süresini ayarlayın
        silahsekme.SetBool("atesetme", false);
    }

    private IEnumerator RloadYap() {
        
        yield return new WaitForSeconds(0.5f); 

    // Take maxMermi 7 with 3 loaded and 10 spare: fark is 4, so 4 rounds move and the counts
    // become 7 and 6. With 0 spare, fark stays above Toplam_mermim and nothing moves.
    fark = maxMermi - Kalan_mermim;
    // Eğer yeteri kadar mermi yoksa, ne varsa onu yükle
    if (fark > Toplam_mermim && Toplam_mermim > 0) fark = Toplam_mermim;





        // If fark is 4 and only 2 are spare, those 2 are moved.
        if(Kalan_mermim != maxMermi && fark  <= Toplam_mermim)
        {
            Reload.Play();

              Toplam_mermim -= fark;
              Kalan_mermim += fark;

            Toplam_mermimText.text = Toplam_mermim + "";
            Kalan_mermimText.text = Kalan_mermim + "";
            
            
        }
        
      
        

    }

    /// <summary>
    /// Hides the hit marker 0.11 s after a hit shows it. Overlapping hits each start their own
    /// timer.
    /// </summary>
    IEnumerator vuru(){
        yield return new  WaitForSeconds(0.11f);
        vur.SetActive(false);
    }
    void AtesEt()
    {

       
            // Raycast oluştur
            RaycastHit hit;
            int layerMask = ~LayerMask.GetMask("Player"); // Sadece "Player" katmanını yok say

            // Raycast ile engelleri kontrol et
            if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out hit, 100f, layerMask))
            {
                // A shell spawns only when the ray hits something within 100 units, and it is
                // removed after 1 s.
                Destroy(Instantiate(Kovan, kovanCıkıs.transform.position, kovanCıkıs.transform.rotation), 1f);
                if (hit.transform.gameObject.CompareTag("Dusman"))
                {
                    vur.SetActive(true);
                    StartCoroutine(vuru());


                    ParticleSystem kan = Instantiate(kanizi, hit.point, Quaternion.LookRotation(hit.normal));
                    // Parenting keeps the blood effect on a moving target until it is destroyed 2
                    // s later.
                    kan.transform.SetParent(hit.transform);
                    hit.collider.gameObject.GetComponent<Dusman>()?.DarbeAl(SilahGucu);
                    Destroy(kan.gameObject, 2f);
                }
            }
            AtesEfekt.Play();

            // The round is spent whether or not the ray hit, and the label is updated at once.
            Kalan_mermim--;
            Kalan_mermimText.text = Kalan_mermim + "";

    }


    /// <summary>
    /// Picks up an ammo box that the camera points at within 3 units. It acts only in a frame where
    /// E went down, for both the Update and the OnTriggerEnter callers.
    /// </summary>
    public void MermiAl()
{
    RaycastHit hit;


    // Raycast ile mermi objeleriyle çarpışmayı kontrol et
    if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out hit,3f))
    {
        if (hit.transform.gameObject.CompareTag("cephane"))
        {

            if(Input.GetKeyDown(KeyCode.E))
            {
                MermiAlma.Play();
                // The box's CephanelikUret supplies the weapon type and round count. The box is
                // then destroyed, so it can be taken only once.
                MermiKaydet(hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Silah,hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Mermilik);
                Destroy(hit.transform.gameObject);

            }
            
        }
    }
}

/// <summary>
/// Touching a "cephane" trigger runs the same ray check, which still needs E pressed in that frame.
/// </summary>
void OnTriggerEnter(Collider other){

    if(Input.GetKeyDown(KeyCode.E))
    {
        Debug.Log("basıldı");
    }
    if (other.gameObject.CompareTag("cephane")){

        MermiAl();


    }
}

 /// <summary>
 /// Each of the four type strings adds Mermilik to the spare rounds in the same way. Any other
 /// string leaves the count and the label unchanged.
 /// </summary>
 private void MermiKaydet(string SilahTur, int Mermilik)
    {
        if (SilahTur == "taramali")
        {
            Toplam_mermim += Mermilik;
            Toplam_mermimText.text = Toplam_mermim + "";
        }
        else if (SilahTur == "pompali")
        {
            Toplam_mermim += Mermilik;
            Toplam_mermimText.text = Toplam_mermim + "";
        }
        else if (SilahTur == "sniper")
        {
            Toplam_mermim += Mermilik;
            Toplam_mermimText.text = Toplam_mermim + "";
        }
        else if (SilahTur == "tabanca")
        {
            Toplam_mermim += Mermilik;
            Toplam_mermimText.text = Toplam_mermim + "";
        }
    }
}
