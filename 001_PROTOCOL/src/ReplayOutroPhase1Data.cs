/*
 * Parents the replay objects with indexes 1 to 4 under the matching anchor transforms when the
 * outro scene wakes. It then tells the ReplayManager that the scene change is complete in Start,
 * and that the next scene can load when OnCutSceneEnd is called. Awake runs before Start, so the
 * ships are already placed when the completion signal goes out.
 */
using UnityEngine;

public class ReplayOutroPhase1Data : MonoBehaviour
{
    public Transform player1;
    public Transform player2;
    public Transform player3;
    public Transform player4;

    private void Awake()
    {
        // An anchor left unassigned skips its slot. The other slots still get their ship, because
        // each slot asks for its own fixed object index.
        if (player1 != null)
        {
            var userShip = ReplayManager.Instance.objectManager.GetObject(1);
            userShip
            .Do(p =>
            {
                // Passing false keeps the ship's local position, rotation and scale, so it takes
                // on the anchor's pose and does not hold its old world placement.
                p.transform.SetParent(player1, false);
            })
            .Do(p =>
            {
                p.SetActive(true);
            });
        }
        if (player2 != null)
        {
            var userShip = ReplayManager.Instance.objectManager.GetObject(2);
            userShip
                .Do(p => 
                {
                    p.transform.SetParent(player2, false); 
                })
                .Do(p => 
                {
                    p.SetActive(true); 
                });
        }
        if (player3 != null)
        {
            var userShip = ReplayManager.Instance.objectManager.GetObject(3);
            userShip
                .Do(p =>
                {
                    p.transform.SetParent(player3, false);
                })
                .Do(p =>
                {
                    p.SetActive(true);
                });
        }
        if (player4 != null)
        {
            var userShip = ReplayManager.Instance.objectManager.GetObject(4);
            userShip
                .Do(p =>
                {
                    p.transform.SetParent(player4, false);
                })
                .Do(p =>
                {
                    p.SetActive(true);
                });
        }
    }

    private void Start()
    {
        // Both static callbacks are checked for null, so the scene also runs when nothing has
        // subscribed to them.
        if (ReplayManager.SceneChangeComplete != null)
        {
            ReplayManager.SceneChangeComplete();
        }
    }

    public void OnCutSceneEnd()
    {
        if (ReplayManager.ReadyNextScene != null)
        {
            ReplayManager.ReadyNextScene();
        }
    }
}
