// The part of the Cinemachine package that the project's Cinemachine files name and that is not in
// the project: the base of a virtual camera, named after its object.
using UnityEngine;

namespace Cinemachine
{
    public abstract class CinemachineVirtualCameraBase : MonoBehaviour
    {
        public string Name { get { return name; } }
    }
}
