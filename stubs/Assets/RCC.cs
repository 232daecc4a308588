// Stand-in for the Realistic Car Controller asset: RCC_CarControllerV3 (the car's speed and its
// engine sound settings), RCC_Settings (the steering input options) and RCC_Camera (the car it
// follows). The car is moved by whoever drives it; the controller only measures its speed.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static RCC_CarControllerV3 _instance;

    // km/h, from how far the car moved since the last frame.
    public float speed;

    public float minEngineSoundPitch = 0.75f;
    public float maxEngineSoundPitch = 1.75f;
    public float minEngineSoundVolume = 0.05f;
    public float maxEngineSoundVolume = 0.85f;

    Vector3 lastPosition;

    void Awake()
    {
        _instance = this;
        lastPosition = transform.position;
    }

    void Update()
    {
        Vector3 now = transform.position;
        // With time stopped there is no speed to measure, so the last one stays.
        if (Time.deltaTime > 0f)
        {
            speed = Vector3.Distance(now, lastPosition) / Time.deltaTime * 3.6f;
        }
        lastPosition = now;
    }
}

public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RCC_Settings();
            }
            return instance;
        }
    }

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera myScript;

    // The car the camera follows.
    public Transform playerCar;

    void Awake()
    {
        myScript = this;
    }
}
