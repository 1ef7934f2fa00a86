using UnityEngine;

public class InfinityGridExtensionWindow : MonoBehaviour
{
	public GameObject VariableTypeItem;

    private void Start()
    {
        // Disabling the component on Start stops its per-frame callbacks, such as Update.
        this.enabled = false;
    }
}
