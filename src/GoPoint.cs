/*
 * Attachable component whose Start and Update methods are both empty.
 */
using UnityEngine;

public class GoPoint : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
            
    }
}
