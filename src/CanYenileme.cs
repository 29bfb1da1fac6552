using UnityEngine;

public class CanYenileme : MonoBehaviour
{
    [Header("Can Kutusu Ayarları")]
    public float canMiktari;
    public GameObject canım;
    private void Update()
    {
        // Every box in the scene reacts to H, each calling canbas once.
        if (Input.GetKeyDown(KeyCode.H))
        {
            canım.GetComponent<OyunKontrolleri>().canbas(canMiktari); 
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player")) // Oyuncuysa
        {
            other.GetComponent<OyunKontrolleri>().canartır();
            // The box goes away after healing so it cannot heal again.
            Destroy(gameObject); // Kutu yok olur
        }
    }
}
