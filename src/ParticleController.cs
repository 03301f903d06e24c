using UnityEngine;

public class ParticleController : MonoBehaviour
{
    private ParticleSystem _Particle;

    // Use this for initialization
    void Start()
    {
        _Particle = GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {
        // IsAlive also counts child systems, so destruction waits until all have finished.
        if (!_Particle.IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
