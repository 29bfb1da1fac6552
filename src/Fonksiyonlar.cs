/*
 * Component with empty Start and Update bodies; it does nothing.
 */
using UnityEngine;

public class Fonksiyonlar : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
}
