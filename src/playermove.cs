/*
 * While the primary mouse button is held, each frame moves the ship to the pointer's world point
 * raised by 1.6 units, minus the pointer position saved at the last release.
 */
using UnityEngine;

public class playermove : MonoBehaviour
{
    float dist;
    Vector3 v3Offset;
    Ray ray;
    Vector2 pointerPos;
    Plane plane;
    Vector2 pos, max, min;
    bool dragmove = false;
    float LastXpos, LastYpos;
    Vector2 shipPos;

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
            pointerPos = ray.GetPoint(dist);
            pointerPos.y += 1.6f;
            // The saved offset makes each new drag relative: after a release at x 2, pressing at x
            // 3 puts the ship at x 1.
            shipPos.x = pointerPos.x - LastXpos;
            shipPos.y = pointerPos.y - LastYpos;
            transform.position = shipPos;
        }

        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Saved values include the 1.6 lift, so that lift cancels out of the y offset on the
            // next drag.
            LastXpos = pointerPos.x;
            LastYpos = pointerPos.y;
        }
    }
}
