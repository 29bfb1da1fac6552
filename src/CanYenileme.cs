using UnityEngine;

public class CanYenileme : MonoBehaviour
{
    [Header("Can Kutusu Ayarları")]
    public float canMiktari;
    public GameObject canım;
    // The box only hands the player a pack; the player's OyunKontrolleri listens for H.
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) // Oyuncuysa
        {
            other.GetComponent<OyunKontrolleri>().canMiktari = canMiktari;
            other.GetComponent<OyunKontrolleri>().canartır();
            // The box goes away once its pack is given, so it cannot give another.
            Destroy(gameObject); // Kutu yok olur
        }
    }
}
