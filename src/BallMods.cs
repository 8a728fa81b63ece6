/*
 * Component that Ball fetches from its own object; both methods are empty.
 */
using UnityEngine;

public class BallMods : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
