using UnityEngine;

/// <summary>
/// Moves the ship while the pointer or finger is held, placing it from the pointer position offset
/// by the point saved at the last release.
/// </summary>
public class playermove : MonoBehaviour
{
    float dist;
    Vector3 v3Offset;
    Ray ray;
    Vector2 v3Pos;
    Plane plane;
    Vector2 pos, max, min;
    bool dragmove = false;
    float LastXpos, LastYpos;
    Vector2 TempVector2;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        move();
    }

    void move()
    {
        if (Input.GetMouseButton(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            plane.Raycast(ray, out dist);
            v3Pos = ray.GetPoint(dist);
            v3Pos.y += 1.6f;
            TempVector2.x = v3Pos.x - LastXpos;
            TempVector2.y = v3Pos.y - LastYpos;
            pos = TempVector2;

            transform.position = pos;
        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Saving the last hit point on release makes it the reference origin for the next
            // drag.
            LastXpos = v3Pos.x;
            LastYpos = v3Pos.y;
        }
    }
}
