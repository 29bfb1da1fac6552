/*
 * Drives a two-handed pistol from player input every frame. Left clicks fire from Kalan_mermim, R
 * moves spare Toplam_mermim rounds in after a delay, and E picks up ammo boxes in view. Each click
 * fires at most once, and shots alternate between a right and a left muzzle effect and animator
 * trigger. Holding the right button applies the aim pose and zoom on every frame. Both ammo labels
 * are rewritten every frame, on top of the updates made inside the actions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class tabancali : MonoBehaviour
{

    public int Kalan_mermim;
    public int fark;
    public bool Kovancıksınmı;
    public GameObject kovanCıkıs;
    public GameObject Kovan;

    public GameObject vur;
    public bool atesEdebilirmi;  
    private float İceridenAtesEtmeSikligi; 
    public float disaridanAtesEtmeSikligi; 

    public float menzil;
    public Camera benimCam;

    public float yaklaşma;

    public AudioSource AtesSesi;
    public AudioSource mermiBitis;
    public AudioSource Reload;
    public AudioSource MermiAlma;
    public ParticleSystem kanizi;

    public GameObject cephane;
    public GameObject Ocroos;
    public ParticleSystem AtesEfektR;
    public ParticleSystem AtesEfektL;

    public Animator nişanAl;
    public Animator TabancaAtes;
    public TextMeshProUGUI Kalan_mermimText;
    public TextMeshProUGUI Toplam_mermimText;

    public int Toplam_mermim;

    public float SilahGucu = 40f; // Bu silahın gücünü burada ayarlayın
    public int maxMermi = 7; // Reload işlemi için magazin kapasitesi

    private bool kolSec = true;

    void Start()
    {
        // Both animator fields get the same Animator component on this object, so the aim and shot
        // parameters live on one controller.
        TabancaAtes = GetComponent<Animator>();
        nişanAl = GetComponent<Animator>();
        yaklaşma = benimCam.fieldOfView;
    }

    void Update()
    {
        // Writing the labels every frame shows the current counts from the first frame on,
        // whatever changed them.
        Toplam_mermimText.text = Toplam_mermim+ "";
        Kalan_mermimText.text = Kalan_mermim+ "";
        // GetKeyDown fires once per press, so holding the button gives a single shot. Fast
        // clicking is still limited by disaridanAtesEtmeSikligi.
        if (Input.GetKeyDown(KeyCode.Mouse0) && atesEdebilirmi && Time.time > İceridenAtesEtmeSikligi)
        {
            if (Kalan_mermim == 0)
            {
                // An empty click does not set the interval, so every press on an empty magazine
                // plays the sound.
                mermiBitis.Play();
            }

            else
            {
                AtesEt();
                İceridenAtesEtmeSikligi = Time.time + disaridanAtesEtmeSikligi;
            }


        }
        
         // GetKey reapplies the aim flag, the culling mask and field of view 40 on every held
         // frame.
         if(Input.GetKey(KeyCode.Mouse1))
        {
            nişanAl.SetBool("scoop", true);
          
            benimCam.cullingMask = -65;
            Ocroos.SetActive(false);
            yaklaşma = 40;
            benimCam.fieldOfView = yaklaşma;
            
        }
         if(Input.GetKeyUp(KeyCode.Mouse1))
        {
            nişanAl.SetBool("scoop", false);
            yaklaşma = 60;
           
            Ocroos.SetActive(true);
            // Release restores a field of view of 60 and the mask -1, which renders every layer.
            benimCam.cullingMask = -1;
            benimCam.fieldOfView = yaklaşma;
            
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            StartCoroutine(RloadYap());
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            MermiAl();
        }
        
    }
  IEnumerator vuru(){
        yield return new  WaitForSeconds(0.11f);
        vur.SetActive(false);
    }

    IEnumerator RloadYap()
    {
        yield return new WaitForSeconds(0.5f); 

        // This uses the loaded count after the 0.5 s wait. For example, max 7 with 2 loaded takes
        // 5 spare, or all the spare there is.
        fark = maxMermi - Kalan_mermim;
        // Eğer yeteri kadar mermi yoksa, ne varsa onu yükle
        if (fark > Toplam_mermim && Toplam_mermim > 0) fark = Toplam_mermim;

        // A full magazine skips the transfer. So does an empty reserve, because fark then stays
        // above Toplam_mermim.
        if (Kalan_mermim != maxMermi && fark <= Toplam_mermim)
        {
            Reload.Play();

              Toplam_mermim -= fark;
              Kalan_mermim += fark;

            Toplam_mermimText.text = Toplam_mermim + "";
            Kalan_mermimText.text = Kalan_mermim + "";
        }
        
      
        

    }

    void AtesEt()
    {
        // One shell spawns on every shot and a second one when the ray hits. Neither is destroyed
        // here.
        Instantiate(Kovan,kovanCıkıs.transform.position, kovanCıkıs.transform.rotation);
        // Raycast oluştur
        RaycastHit hit;
        // The ray has no distance limit and no layer mask, so it stops on the first collider of
        // any layer at any distance.
        if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out hit))
        {
            Instantiate(Kovan,kovanCıkıs.transform.position, kovanCıkıs.transform.rotation);
            if (hit.transform.gameObject.CompareTag("Dusman"))
            {
                
                vur.SetActive(true);
                StartCoroutine(vuru());


                ParticleSystem kan = Instantiate(kanizi, hit.point, Quaternion.LookRotation(hit.normal));
                // Parenting keeps the blood effect on a moving target until it is destroyed 2 s
                // later.
                kan.transform.SetParent(hit.transform);
                hit.collider.gameObject.GetComponent<Dusman>()?.DarbeAl(SilahGucu);
                Destroy(kan.gameObject, 2f);
            }
        }
        // Sound, muzzle flash and ammo use come with every shot, a miss too.
        AtesSesi.Play();

        // kolSec starts true, so shots go right, left, right and so on. Each branch flips it for
        // the next shot.
        if (kolSec)
        {
            AtesEfektR.Play();
            TabancaAtes.SetTrigger("AtesR");
            kolSec= !kolSec;
        }
        else
        {
            AtesEfektL.Play();
            TabancaAtes.SetTrigger("AtesL");
            kolSec= !kolSec;
        }

        // The count drops after the effects play. Update also rewrites the label on the next
        // frame.
        Kalan_mermim--;
        Kalan_mermimText.text = Kalan_mermim + "";

    }


       /// <summary>
       /// Picks up an ammo box: it needs E pressed in this frame and an object tagged "cephane"
       /// within 3 units on the camera ray. Its CephanelikUret values are added, and the box is
       /// then destroyed.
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
                MermiKaydet(hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Silah,hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Mermilik);
                Destroy(hit.transform.gameObject);

            }
            
        }
    }
}

/// <summary>
/// Touching a "cephane" trigger runs the same pickup check, which still needs E pressed in that
/// frame.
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
 /// Each of the four type strings adds Mermilik to the spare rounds in the same way. Unknown
 /// strings change nothing.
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
