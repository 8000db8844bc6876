/*
 * On click, plays the sound, spawns the leaf prefab at this object's pose, then removes this
 * object.
 */
using UnityEngine;

public class DesTroyOBject : MonoBehaviour
{
    public GameObject leaf;
    public AudioSource audio;
    private void OnMouseDown()
    {
        audio.Play();
        Instantiate(leaf, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
