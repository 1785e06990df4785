/*
 * Keeps the camera following the object tagged "Player" on the x and y axes while keeping its own
 * z. Each frame, an axis moves only when the player is more than its margin away, and then it
 * eases part of the way toward the player. The result is clamped to fixed bounds that Start sets,
 * so bounds set in the Inspector are replaced.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    public Vector2 maxXAndY;
    public Vector2 minXAndY;

    public float xMargin = 1f;
    public float yMargin = 1f;
    public float xSmooth = 8f;
    public float ySmooth = 8f;
    public float cameraDistance = 40f;

    Transform player;

    void Start () {
        minXAndY = new Vector2(-45, -1000);
        maxXAndY = new Vector2(225, 1000);
        // If no object has the "Player" tag, the lookup returns null and reading its transform
        // throws.
        player = GameObject.FindGameObjectWithTag("Player").transform;

    }
	
	void Update ()
    {
        TrackPlayer();
    }

    bool CheckXMargin()
    {
        return Mathf.Abs(transform.position.x - player.position.x) > xMargin;
    }

    bool CheckYMargin()
    {
        return Mathf.Abs(transform.position.y - player.position.y) > yMargin;
    }

    void FixedUpdate()
    {

    }

    void TrackPlayer()
    {
        float targetX = transform.position.x;
        float targetY = transform.position.y;

        if (CheckXMargin())
        {
            // The step is a fraction of the gap, not a fixed speed: at 60 fps, xSmooth 8 gives t ≈
            // 0.133, so the camera covers about 13% of the remaining distance that frame.
            targetX = Mathf.Lerp(transform.position.x, player.position.x, xSmooth * Time.deltaTime);
        }

        if (CheckYMargin())
        {
            targetY = Mathf.Lerp(transform.position.y, player.position.y, ySmooth * Time.deltaTime);
        }

        // With the bounds set in Start, x stays between -45 and 225 and y between -1000 and 1000.
        targetX = Mathf.Clamp(targetX, minXAndY.x, maxXAndY.x);
        targetY = Mathf.Clamp(targetY, minXAndY.y, maxXAndY.y);
        
        transform.position = new Vector3(targetX, targetY, transform.position.z);
    }
}
