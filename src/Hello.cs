using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component has no effect at runtime.
/// </summary>
public class Hello : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
