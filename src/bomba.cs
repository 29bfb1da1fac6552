using UnityEngine;

public class bomba : MonoBehaviour
{
    private bool atesEdebilir = true;
    public GameObject bombaPrefab;
    public Transform bombaCikisNoktasi;

    void Update()
    {
        // Fare sol tuşuna basıldığında ateş et
        if (Input.GetMouseButtonDown(0) && atesEdebilir) //bombaya ateş etmek ile bombayı atmak farklı
        {
            AtesEt();
        }
    }

    void AtesEt()
    {
        GameObject bombaObj = Instantiate(bombaPrefab, bombaCikisNoktasi.position, bombaCikisNoktasi.rotation);
        Rigidbody bombaRb = bombaObj.GetComponent<Rigidbody>();

        // A prefab without a Rigidbody still spawns but stays where it appears.
        if (bombaRb != null)
        {
            Vector3 hareketYonu = Quaternion.AngleAxis(90f, bombaCikisNoktasi.forward) * bombaCikisNoktasi.forward;
            // The default ForceMode.Force is applied for a single physics step, so this is a small
            // push and heavier prefabs move less.
            bombaRb.AddForce(hareketYonu * 20f); // Bu değeri güce göre ayarlayabilirsiniz
        }
    }
}
