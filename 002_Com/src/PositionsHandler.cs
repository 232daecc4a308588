/*
 * Defines a MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class PositionsHandler : MonoBehaviour
{
    
    void Start()
    {

    }

  
    void Update()
    {

    }
}
