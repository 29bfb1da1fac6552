// Stand-in for ExtinguishableFire, the fire of a particle-effects sample that this project does not
// hold: a fire on its object's ParticleSystem that goes out when Extinguish is called, once.
using UnityEngine;

public class ExtinguishableFire : MonoBehaviour
{
    bool sondu;

    public void Extinguish()
    {
        if (sondu) return;
        sondu = true;
        GetComponent<ParticleSystem>().Stop();
        Debug.Log(name + " söndü.");
    }
}
