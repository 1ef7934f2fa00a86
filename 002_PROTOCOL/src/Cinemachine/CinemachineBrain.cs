// The part of the Cinemachine package that the project's Cinemachine track binds to and that is not
// in the project: the brain, the component on the real camera that the virtual cameras drive.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineBrain : MonoBehaviour
    {
    }
}
