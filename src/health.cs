using UnityEngine;

public class health : MonoBehaviour
{
    // The stars total that star pickups add to.
    public static int star;
}
