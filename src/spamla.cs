/*
 * Spawns pickups forever at random points: one coroutine places obje every 8 s and another places
 * CanKutu every 15 s, both choosing from transforms.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spamla : MonoBehaviour
{
    public GameObject obje;
    public List<Transform> transforms = new List<Transform>();

    public GameObject CanKutu;

    void Start()
    {
        StartCoroutine(mermiyap());
        StartCoroutine(Canyap());
    }

    IEnumerator mermiyap()
    {


        while (true)
        {

            yield return new WaitForSeconds(8f);
            // Random.Range with ints excludes 5, so the index runs from 0 to 4. transforms needs
            // at least five entries, and only the first five are used.
            int index = Random.Range(0, 5);
            
            Instantiate(obje, transforms[index].position, transforms[index].rotation);
        }
    }

    IEnumerator Canyap()
    {


        while (true)
        {

            yield return new WaitForSeconds(15f);
            int index = Random.Range(0, 5);
            Instantiate(CanKutu, transforms[index].position, transforms[index].rotation);
        }
    }



}
