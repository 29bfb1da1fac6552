using UnityEngine;

public class alan : MonoBehaviour
{
    public Dusman panelac;
    void OnTriggerExit(Collider other)
    {
        // Oyuncu (Player) collider'dan çıkınca paneli aç
        if (other.gameObject.CompareTag("Player"))
        {
            panelac.GameOver();
            // Zero time scale freezes scaled time; the menu's scene loaders set it back to 1.
            Time.timeScale = 0f;
        }
    }
}
