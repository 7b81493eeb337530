using UnityEngine;

/// <summary>
/// The ship's script. count is the spray level that bullet power-ups raise; Startnow fires one
/// spread of count bullets at once.
/// </summary>
public class dragobject : MonoBehaviour
{
    public static int count;
    public int incbulit;
    public bool sheildpower;
    public GameObject sheild;
    public bulletone bullet;
    public AudioClip coinSound;
    public AudioClip powerUpSound;

    public void Startnow()
    {
        PlayPowerUpCollectionSound();
        for (int i = 0; i < count; i++)
        {
            // Side by side, 0.3 units apart and centred on the ship.
            Instantiate(bullet, new Vector2(transform.position.x + (i - (count - 1) / 2f) * 0.3f, transform.position.y), Quaternion.identity);
        }
    }

    public void PlayCoinCollectionSound()
    {
        GetComponent<AudioSource>().PlayOneShot(coinSound);
    }

    public void PlayPowerUpCollectionSound()
    {
        GetComponent<AudioSource>().PlayOneShot(powerUpSound);
    }
}
