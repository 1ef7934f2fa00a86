/*
 * Empty component; Start and Update do nothing.
 */
using UnityEngine;

public class ChatQuery : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
