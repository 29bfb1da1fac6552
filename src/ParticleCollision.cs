using System.Collections.Generic;
using UnityEngine;

public class ParticleCollision : MonoBehaviour
{

    ParticleSystem m_ParticleSystem;
    List<ParticleCollisionEvent> m_CollisionEvents = new List<ParticleCollisionEvent>();

    void Start()
    {
        m_ParticleSystem = GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Called only when the particle system's collision module sends collision messages.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        // The list is reused between calls; only the first eventCount entries are valid for this
        // call.
        int eventCount = ParticlePhysicsExtensions.GetCollisionEvents(m_ParticleSystem, other, m_CollisionEvents);
        for (int i = 0; i < eventCount; i++)
        {
            var fire = m_CollisionEvents[i].colliderComponent.GetComponent<ExtinguishableFire>();
            if (fire != null)
            {
                fire.Extinguish();
            }
        }
    }

}
