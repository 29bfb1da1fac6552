/*
 * Swings an axe on left click. When its trigger touches a Dusman-tagged collider, it spawns a
 * blood effect and deals lethal damage.
 */
using System.Collections;
using UnityEngine;

public class balta : MonoBehaviour
{
    public Animator anim;
    public ParticleSystem kanizi;
    
    void Start()
    {   
        anim = GetComponent<Animator>();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            // saldirma clears the saldir flag 0.28 seconds after it is set here.
            StartCoroutine(saldirma());
            anim.SetBool("saldir", true);
        }

    }
     void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.CompareTag("Dusman"))
            {
                Vector3 temasPoz = other.ClosestPoint(transform.position);

                // Enemy'ye doğru olan yönü hesapla
                Vector3 temasYon = (other.transform.position - transform.position).normalized;

                // Bu yönde efekt üret
                var efekt = Instantiate(kanizi, temasPoz, Quaternion.LookRotation(temasYon));
                // Each effect is removed two seconds after it spawns, so the effects do not pile
                // up.
                Destroy(efekt.gameObject, 2f);

                // Hasar ver
                Dusman enemy = other.GetComponent<Dusman>();
                // 100 damage equals Dusman's default Can of 100, so one hit kills.
                if (enemy != null)
                    enemy.DarbeAl(100f);
            }
        }
    IEnumerator saldirma()
    {
        yield return new WaitForSeconds(0.28f);
        anim.SetBool("saldir", false);
    }
}
