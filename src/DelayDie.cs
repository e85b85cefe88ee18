using UnityEngine;
public class DelayDie : MonoBehaviour
{
    public float time = 2;
    // Start is called before the first frame update
    void Start()
    {
        // Invoke finds Die by name; renaming it silently stops the death.
        Invoke("Die", time);
    }
    void Die()
    {
        gameObject.GetComponent<FogCharacter>().Die();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
