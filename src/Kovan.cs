/*
 * Plays the drop sound on each collision and destroys the object one second later.
 */
using UnityEngine;

public class Kovan : MonoBehaviour
{
    public AudioSource dusmeses;
    private void OnCollisionEnter(Collision collision)
    {
        dusmeses.Play();
        Destroy(gameObject, 1);
    }
}
