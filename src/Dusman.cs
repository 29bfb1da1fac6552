/*
 * Controls one enemy: it chases a target given through Hedef on the NavMesh and takes damage until
 * it dies. Death stops the agent, plays the death animation, reports a kill to the OyunKontrolleri
 * on obje and removes the enemy after 3.5 seconds. Getting within 5.5 units of the target removes
 * the enemy after 3 seconds and lowers Healt by 0.1, opening the game-over panel and pausing time
 * once the bar is empty.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Dusman : MonoBehaviour
{
    private GameObject HedefAna;
    public NavMeshAgent ajan;
    public Animator canavar;
    public float Can = 100;
    /// <summary>
    /// Set on death so that later hits and the proximity check are ignored.
    /// </summary>
    private bool olduMu = false;
    private bool ac = true;
    public Image Healt;
    public Image Healtdusman;
    public GameObject panel;
    public AudioSource olumses;
    public AudioSource normalses;
    public GameObject obje;
    /// <summary>
    /// Keeps the proximity coroutine from starting more than once.
    /// </summary>
    private bool coroutineCalisti = false;
    void Start()
    {
        ajan = GetComponent<NavMeshAgent>(); // Ajan bileşeni atanır
        canavar = GetComponent<Animator>(); // Animator bileşeni atanır
    }

    public void Hedef(GameObject hedef)
    {
        HedefAna = hedef;
    }
    public void DarbeAl(float hasar)
    {
        if (olduMu)
            return;
        Can -= hasar;
        // The bar drops by the same fraction of 100: a 25 damage hit takes Can to 75 and the fill
        // down by 0.25.
        Healtdusman.fillAmount -= hasar / 100;


        if (Can <= 0)
        {
            olduMu = true;
            oldun();
        }
    }
    public void seskapa()
    {
        if (ac)
        {
            Debug.Log("ses kapandı");
            normalses.mute = true;
            olumses.mute = true;
            ac = false;
        }
        else
        {
            Debug.Log("ses acıldı");
            normalses.mute = false;
            olumses.mute = false;
            ac = true;
        }
    }
    void oldun()
    {
        olduMu = true;
        HedefAna = null;
        ajan.isStopped = true;
        canavar.SetBool("oldu", true);
        StartCoroutine(OlduAnim());
        obje.GetComponent<OyunKontrolleri>().kilartır();
    }
        IEnumerator OlduAnim()
        {
            yield return new WaitForSeconds(3.5f);
            olumses.Play();
            Destroy(this.gameObject);
        }
     IEnumerator AjanOldur()
        {
            yield return new WaitForSeconds(3);
            Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so the health change below still runs.
            Healt.fillAmount -= 0.1f;
            if (Healt.fillAmount <= 0)
            {
                olumses.Play();
                GameOver();
                Time.timeScale = 0f;
            }
        }
    public void  GameOver()
    {
        panel.SetActive(true);
    }
    void Update()
    {
        if (HedefAna != null)
        {
            float mesafe = Vector3.Distance(HedefAna.transform.position, transform.position);
            canavar.SetFloat("mesafe", mesafe);
            if (mesafe < 5.5f && olduMu!=true && coroutineCalisti == false)
            {
                
                StartCoroutine(AjanOldur());
                coroutineCalisti = true;
                
            }
           
             Vector3 hedef_pozisyonu = HedefAna.transform.position;
            NavMeshHit hit;
            //Yapay Zekanın karakteri takip etmesi içindir.
            if (NavMesh.SamplePosition(hedef_pozisyonu, out hit, 5f, NavMesh.AllAreas))
            {
                hedef_pozisyonu = hit.position;
                ajan.SetDestination(hedef_pozisyonu);
               
            }
        }

        else
        {
            // Feeds the animator a large distance while there is no target.
            canavar.SetFloat("mesafe", 999);
        }



    }
}
