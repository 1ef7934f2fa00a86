/*
 * Spawns a copy of effectObject at this object's position and rotation each time it is enabled,
 * optionally multiplying the copy's scale by a random factor. Start hides the editing guide once
 * and can destroy it.
 */
using System;
using UnityEngine;

public class OnEnableCopyEffect : MonoBehaviour
{
    public GameObject effectObject = null;
    public GameObject editGuide = null;
    public bool hideGuid = true;
    public bool destroyGuide = false;
    public bool randomScale = false;
    public Vector2 scaleRandomRange = new Vector2(0.5f, 1f);
    // Start is called before the first frame update
    void Start()
    {
        if(editGuide != null && hideGuid == true)
        {
            editGuide.SetActive(false);
            if(destroyGuide == true)
            {
                Destroy(editGuide);                
            }
        }
    }

    private void OnEnable()
    {
        if (effectObject != null)
        {
            // The copy is not parented, so it stays where it was spawned even if this object later
            // moves or is disabled.
            GameObject copyEfx = Instantiate(effectObject, this.gameObject.transform.position, this.gameObject.transform.rotation);
            if(randomScale == true){
                // Example: a prefab at scale 2 with a drawn factor of 0.75 ends up at scale 1.5.
                float useScale = UnityEngine.Random.Range(scaleRandomRange[0], scaleRandomRange[1]);
                copyEfx.transform.localScale *= useScale;
            }
            copyEfx.SetActive(true);
        }
    }
}
