/*
 * Measures the main camera's view. Start puts a plane primitive on each of the six frustum planes
 * and takes width and height from the side pairs, then turns them into pixel ratios. Every frame,
 * Update moves the planes, overwrites W and H with world sizes, and works out pixels per unit from
 * the orthographic size.
 */
using UnityEngine;

public class ExampleCameraClass : MonoBehaviour
{
    public Matrix4x4 C;
    public float W;
    public float H;
    public Transform[] ha;
    public float WidthPixelToUnit;
    public float HeightPixelToUnit;
    public float CameraAspect;
    private void Start()
    {
        Plane[] cp = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        ha = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject g = GameObject.CreatePrimitive(PrimitiveType.Plane);
            g.name = "Plane " + i;
            // Negative normal × distance is the plane point nearest the origin; Unity orders the
            // planes left, right, bottom, top, near, far.
            g.transform.position = -cp[i].normal * cp[i].distance;
            g.transform.rotation = Quaternion.FromToRotation(Vector3.up, cp[i].normal);
            ha[i] = g.transform;
        }

        W = (ha[1].position - ha[0].position).x;
        H = (ha[3].position - ha[2].position).y;

        W = Screen.width / (W);
        H = Screen.height / (H);
    }
    private void Update()
    {
        Check();

        GetPixelToUnit();
    }

    public void GetPixelToUnit()
    {
        CameraAspect = (Screen.width * 1.0f) / (Screen.height * 1.0f);
        // Example: an orthographicSize of 5 on a 1920×1080 screen gives 10 units high, about 17.8
        // wide, and 108 pixels per unit both ways.
        HeightPixelToUnit = Camera.main.orthographicSize * 2;
        WidthPixelToUnit = HeightPixelToUnit * CameraAspect;

        HeightPixelToUnit = Screen.height / (HeightPixelToUnit);
        WidthPixelToUnit = Screen.width / (WidthPixelToUnit);

        C = Camera.main.projectionMatrix;
    }
    private void Check()
    {
        Plane[] cp = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        

        for (int i = 0; i < 6; i++)
        {
            ha[i].position = -cp[i].normal * cp[i].distance;
            ha[i].rotation = Quaternion.FromToRotation(Vector3.up, cp[i].normal);
        }
        
        W = (ha[1].position - ha[0].position).x;
        H = (ha[3].position - ha[2].position).y;
    }
}
