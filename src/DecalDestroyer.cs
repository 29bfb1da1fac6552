/*
 * Removes its object lifeTime seconds after it starts, 5 by default.
 */
using UnityEngine;
using System.Collections;

public class DecalDestroyer : MonoBehaviour
{



    public float lifeTime = 5.0f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(lifeTime);

        Destroy(gameObject);
    }
}
