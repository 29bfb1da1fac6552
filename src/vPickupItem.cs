using UnityEngine;

public class vPickupItem : MonoBehaviour
{
    AudioSource _audioSource;
    public AudioClip _audioClip;
    public GameObject _particle;

    void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Renderers are hidden rather than the object destroyed, so the sound plays to the end
            // of the clip.
            foreach(Renderer render in GetComponentsInChildren<Renderer>())
            {
                render.enabled = false;
            }
            // The trigger goes off too, so walking back in does not pick it up again.
            GetComponent<Collider>().enabled = false;
            _audioSource.PlayOneShot(_audioClip);
            // The object lives exactly as long as the clip.
            Destroy(gameObject, _audioClip.length);
        }
    }

}
