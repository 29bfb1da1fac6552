/*
 * Rifle weapon driven from Update. Holding the left button fires at a fixed interval while the
 * magazine has rounds. Holding the right button sets field of view 40 and hides layer 6 and the
 * Ocroos object. R reloads after half a second, and E picks up an ammo box in front of the camera.
 * Kalan_mermim is the loaded magazine and Toplam_mermim the reserve; every change to either is
 * written to its text at once. Ammo boxes hand over their rolled type and count through
 * CephanelikUret, and MermiKaydet adds the count to the reserve.
 */
using System.Collections;
using TMPro;
using UnityEngine;


/// <summary>
/// Rifle controller, same controls as the shotgun plus a Player-layer-excluding ray.
/// </summary>
public class keles : MonoBehaviour
{


    public GameObject vur;
    public bool atesEdebilirmi;
    /// <summary>
    /// Time.time after which the next shot or empty click is allowed.
    /// </summary>
    float İceridenAtesEtmeSikligi;
    /// <summary>
    /// Seconds between shots, e.g. 0.1 allows roughly ten shots per second while the button is
    /// held.
    /// </summary>
    public float disaridanAtesEtmeSikligi;
    public float menzil;
    public float SilahGucu = 20f;
    public Camera benimCam;
    public int maxMermi = 7;
    public float yaklaşma;
    public AudioSource AtesSesi;
    public AudioSource mermiBitis;
    public AudioSource Reload;
    public AudioSource MermiAlma;
    public GameObject cephane;
    public GameObject Ocroos;
    public ParticleSystem AtesEfekt;
    public ParticleSystem kanizi;
    public Animator nişanAl;
    public Animator silahsekme;
    public TextMeshProUGUI Kalan_mermimText;
    public TextMeshProUGUI Toplam_mermimText;
    public int Kalan_mermim;
    public int fark;
    public bool Kovancıksınmı;
    public GameObject kovanCıkıs;
    public GameObject Kovan;
    public int Toplam_mermim;




    void Start()
    {
        silahsekme = GetComponent<Animator>();
        nişanAl = GetComponent<Animator>();
        yaklaşma = benimCam.fieldOfView;
        Toplam_mermimText.text = Toplam_mermim.ToString();
        Kalan_mermimText.text = Kalan_mermim.ToString();


    }

    // Update is called once per frame
    void Update()
    {

        // Example: a shot at 5.00 with interval 0.1 blocks fire until Time.time passes 5.10.
        if (Input.GetKey(KeyCode.Mouse0) && atesEdebilirmi && Time.time > İceridenAtesEtmeSikligi)
        {
            if (Kalan_mermim == 0)
            {
                mermiBitis.Play();
                // Held on an empty magazine, the click too waits out the interval.
                İceridenAtesEtmeSikligi = Time.time + disaridanAtesEtmeSikligi;
            }
            else
            {
                AtesEt();


                İceridenAtesEtmeSikligi = Time.time + disaridanAtesEtmeSikligi;
                silahsekme.SetBool("atesetme", true);

            }
        }
        else if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            // Releasing the button clears the recoil flag 0.1 s later.
            StartCoroutine(AtesEtmeAnimasyonuBitir());

        }

        if (Input.GetKey(KeyCode.Mouse1))
        {
            benimCam.cullingMask = ~(1 << 6);
            Ocroos.SetActive(false);
            yaklaşma = 40;
            benimCam.fieldOfView = yaklaşma;
        }

        if (Input.GetKeyUp(KeyCode.Mouse1))
        {
            nişanAl.SetBool("scoop", false);
            yaklaşma = 60;
            Ocroos.SetActive(true);
            // ~0 sets every layer bit, bringing back layer 6, which was hidden while aiming.
            benimCam.cullingMask = ~0;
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

    IEnumerator AtesEtmeAnimasyonuBitir()
    {
        yield return new WaitForSeconds(0.1f);
        silahsekme.SetBool("atesetme", false);

    }


    IEnumerator vuru()
    {
        yield return new WaitForSeconds(0.11f);
        vur.SetActive(false);

    }


    /// <summary>
    /// Counts are read after the 0.5 s wait. With max 7 and 2 loaded, a reserve of 9 takes the
    /// first branch and gives 7/4. A reserve of 3 takes the second branch and gives 5/0.
    /// </summary>
    IEnumerator RloadYap()
    {
        yield return new WaitForSeconds(0.5f);
        fark = maxMermi - Kalan_mermim;

        if (Kalan_mermim != maxMermi && fark <= Toplam_mermim)
        {
            Reload.Play();

            Toplam_mermim -= fark;
            Kalan_mermim += fark;

            Toplam_mermimText.text = Toplam_mermim.ToString();
            Kalan_mermimText.text = Kalan_mermim.ToString();
        }

        // Eğer yeteri kadar mermi yoksa, ne varsa onu yükle
        else if (fark > Toplam_mermim)
        {
            Reload.Play();

            Kalan_mermim = Toplam_mermim + Kalan_mermim;
            Toplam_mermim = 0;

            Toplam_mermimText.text = Toplam_mermim.ToString();
            Kalan_mermimText.text = Kalan_mermim.ToString();
        }


    }


    void AtesEt()
    {
        RaycastHit hit;
        // All layers except Player, so colliders on the Player layer never stop the shot.
        int layerMask = ~(LayerMask.GetMask("Player"));


        if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward,out hit, 100f, layerMask))
        {

            // The casing spawns only when the 100-unit ray hits something, and it is removed after
            // one second.
            Destroy(Instantiate(Kovan, kovanCıkıs.transform.position, kovanCıkıs.transform.rotation), 1);
            Debug.DrawLine(benimCam.transform.position, hit.point, Color.green, 8.0f);

            if (hit.transform.gameObject.CompareTag("Dusman"))
            {

                // Hit marker shown; vuru hides it again after 0.11 s.
                vur.SetActive(true);
                StartCoroutine(vuru());

                ParticleSystem kan = Instantiate(kanizi, hit.point, Quaternion.LookRotation(hit.normal));
                // Parenting keeps the blood effect on the target as it moves; the effect is
                // removed after 2 s.
                kan.transform.SetParent(hit.transform);
                hit.collider.GetComponent<Dusman>()?.DarbeAl(SilahGucu);
                Destroy(kan.gameObject, 2f);

            }
        }
        // A miss is a shot too: sound, flash and a round spent.
        AtesSesi.Play();
        AtesEfekt.Play();
        Kalan_mermim--;
        Kalan_mermimText.text = Kalan_mermim.ToString();
    }


    public void MermiAl()
    {

        // Pickup needs a collider tagged "cephane" within 3 units straight ahead, skipping the
        // Player layer, and carrying a CephanelikUret.
        if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out RaycastHit hit, 3, ~ LayerMask.GetMask("Player")) && hit.transform.gameObject.CompareTag("cephane"))
        {

            MermiAlma.Play();
            MermiKaydet(hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Silah, hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Mermilik);
            // Destroying the box stops it from being collected twice.
            Destroy(hit.transform.gameObject);

        }
    }




    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("cephane"))
        {


            // Entering the trigger only calls MermiAl, which still needs the camera ray to hit the
            // box within 3 units.
            MermiAl();
        }


    }



    void MermiKaydet(string SilahTur, int Mermilik)
    {
        // All four known types add the rolled count to the single reserve in the same way, e.g. a
        // "sniper" box adds 15. Any other string adds nothing.
        switch (SilahTur)
        {
            case "taramali":
                Toplam_mermim += Mermilik;
                Toplam_mermimText.text = Toplam_mermim.ToString();

                break;

            case "pompali":
                Toplam_mermim += Mermilik;
                Toplam_mermimText.text = Toplam_mermim.ToString();
                break;

            case "sniper":
                Toplam_mermim += Mermilik;
                Toplam_mermimText.text = Toplam_mermim.ToString();
                break;
            case "tabanca":
                Toplam_mermim += Mermilik;
                Toplam_mermimText.text = Toplam_mermim.ToString();
                break;

        }
    }

}
