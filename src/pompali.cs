/*
 * Shotgun weapon with the rifle's input scheme. The left button fires at an interval, and the
 * right button zooms and sets the "scoop" animator flag. R reloads after half a second, and E
 * collects an ammo box. Loaded rounds sit in Kalan_mermim and the reserve in Toplam_mermim, both
 * copied to text on each change. Its shot ray has no length or layer limit, and each shot leaves a
 * casing in the scene. Pickup also requires that E went down in the same frame.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class pompali : MonoBehaviour
{
 

    public GameObject vur;
    public bool atesEdebilirmi;
    /// <summary>
    /// Time.time after which the next shot or empty click may happen.
    /// </summary>
    float İceridenAtesEtmeSikligi;
    /// <summary>
    /// Interval in seconds. Example: with 1, a shot at 3.0 blocks the next until Time.time passes
    /// 4.0.
    /// </summary>
    public float disaridanAtesEtmeSikligi;
    public float menzil;
    /// <summary>
    /// Damage passed to Dusman.DarbeAl for each hit; one ray per shot carries it.
    /// </summary>
    public float SilahGucu = 60f;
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
        // silahsekme and nişanAl both take this object's Animator, so "atesetme" and "scoop" live
        // on the same controller.
        silahsekme = GetComponent<Animator>();
        nişanAl = GetComponent<Animator>();
        yaklaşma = benimCam.fieldOfView;
        Toplam_mermimText.text = Toplam_mermim.ToString();
        Kalan_mermimText.text = Kalan_mermim.ToString();


    }

    // Update is called once per frame
    void Update()
    {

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
            // The recoil flag is cleared 0.1 s after the button is released.
            StartCoroutine(AtesEtmeAnimasyonuBitir());

        }

        if (Input.GetKey(KeyCode.Mouse1))
        {
            nişanAl.SetBool("scoop", true);
            // Clearing bit 6 hides layer 6 from the camera while aiming; ~0 on release shows all
            // layers again.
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
    /// Reload happens only if the magazine is not full, and takes what the reserve has, e.g. max
    /// 7, loaded 2, reserve 5 refills to 7/0; reserve 4 gives 6/0.
    /// </summary>
    IEnumerator RloadYap()
    {
        yield return new WaitForSeconds(0.5f);
        fark = maxMermi - Kalan_mermim;
        // Eğer yeteri kadar mermi yoksa, ne varsa onu yükle
        if (fark > Toplam_mermim && Toplam_mermim > 0) fark = Toplam_mermim;

        // After the clamp, fark never exceeds a non-empty reserve. With a reserve of 0 and a
        // part-filled magazine, fark stays positive, so nothing loads. A full magazine gives fark
        // 0 and also skips.
        if (Kalan_mermim != maxMermi && fark <= Toplam_mermim)
        {
            Reload.Play();

            Toplam_mermim -= fark;
            Kalan_mermim += fark;

            Toplam_mermimText.text = Toplam_mermim.ToString();
            Kalan_mermimText.text = Kalan_mermim.ToString();
        }


    }


    /// <summary>
    /// A casing, a round, the sound and the muzzle flash go with every shot; the ray only decides
    /// what is hit.
    /// </summary>
    void AtesEt()
    {

        // This casing is not destroyed here, so one stays in the scene for each shot.
        Instantiate(Kovan, kovanCıkıs.transform.position,kovanCıkıs.transform.rotation);


        // No distance or mask is given, so the ray can reach any collider on the default raycast
        // layers.
        if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out RaycastHit hit))
        {


            if (hit.transform.gameObject.CompareTag("Dusman"))
            {

                // vuru hides this hit marker again after 0.11 s.
                vur.SetActive(true);
                StartCoroutine(vuru());

                ParticleSystem kan = Instantiate(kanizi, hit.point, Quaternion.LookRotation(hit.normal));
                // Parenting keeps the blood on the moving target; it is removed after 2 s.
                kan.transform.SetParent(hit.transform);
                hit.collider.GetComponent<Dusman>()?.DarbeAl(SilahGucu);
                Destroy(kan.gameObject, 2f);



            }
        }
        AtesSesi.Play();
        AtesEfekt.Play();
        Kalan_mermim--;
        Kalan_mermimText.text = Kalan_mermim.ToString();
    }


    public void MermiAl()
    {
        // Besides a "cephane" box within 3 units ahead, E must have gone down this frame. A call
        // from OnTriggerEnter therefore collects only if that also holds.
        if (Physics.Raycast(benimCam.transform.position, benimCam.transform.forward, out RaycastHit hit, 3) && hit.transform.gameObject.CompareTag("cephane") && Input.GetKeyDown(KeyCode.E))
        {

            MermiAlma.Play();
            MermiKaydet(hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Silah, hit.transform.gameObject.GetComponent<CephanelikUret>().olusan_Mermilik);
            // Removing the box stops a second collection.
            Destroy(hit.transform.gameObject);

        }
    }




    private void OnTriggerEnter(Collider other)
    {
        // Logs only; it has no effect on pickup.
        if (Input.GetKeyDown(KeyCode.E))
        {
            Debug.Log("basıldı");
        }

        if (other.gameObject.CompareTag("cephane"))
        {
            Debug.Log("icerde");

            MermiAl();
        }


    }



    void MermiKaydet(string SilahTur, int Mermilik)
    {
        // Every listed type adds its count to the one reserve, e.g. a "taramali" box adds 40. An
        // unknown type adds nothing.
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
