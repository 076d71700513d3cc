using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    //kameranin konumu icin hesaplamalar
    Vector3 offset = new Vector3(0, 1, -1);
    GameObject target;
    public Transform maxLeftCamera, maxRightCamera;
    float camWidth;
    Camera cam;

    //oyun baslangicinda kameranin playeri takip etmesi icin gerekli degerlere esitlenmesi
    private void Awake()
    {
        if (target == null && GameObject.Find("Player"))
        {
            target = GameObject.Find("Player");
        }
        else
            Debug.LogError("No Player GameObject.");
    }
    /// <summary>
    /// Camera.main is read once here; Update relies on it being set.
    /// </summary>
    void Start()
    {
        //sahnedeki camerayi cam e atar
        cam = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        //camera width hesabi
        float camHeight = 2f * cam.orthographicSize;
        // Width is the orthographic height times aspect: size 5 gives height 10, and aspect 1.6
        // gives width 16. Half of it is kept inside each bound so the view edge stops at the
        // marker.
        camWidth = camHeight * cam.aspect;


        //kameranin konumunu değiştirmek icin gereklo degiskenler
        Vector3 newPosition = new Vector3(Mathf.Clamp(target.transform.position.x,
                                                    maxLeftCamera.transform.position.x + camWidth / 2,
                                                    maxRightCamera.transform.position.x - camWidth / 2),
                                                                    target.transform.position.y,
                                                                    target.transform.position.z);
        //kameranin hareket etmesi
        transform.position = newPosition + offset;
    }
}
