/*
 * A Timeline behaviour that only carries the virtual camera for one shot.
 */
using UnityEngine;
using UnityEngine.Playables;
using Cinemachine.Utility;

namespace Cinemachine.Timeline
{
    internal sealed class CinemachineShotPlayable : PlayableBehaviour
    {
        public CinemachineVirtualCameraBase VirtualCamera;
    }
}
