/*
 * Fires missile copies from every ship plate when enabled, optionally shuffling the plate order
 * first. The coroutine makes fireCount passes over the plates, spawning one missile at each
 * plate's position and rotation with a random pause after each. For example, 2 passes over 3
 * plates give 6 missiles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorilMissileLauncher : MonoBehaviour
{
    public GameObject missileObject = null;
    public List<GameObject> ShipPlates = new List<GameObject>();
    public int fireCount = 1;
    public bool randomSort = false;
    public Vector2 intervalOffset = new Vector2(0, 1);
    private Coroutine _animMultiFire;

    public IEnumerator FireMultiMisslieAction()
    {
        if(ShipPlates.Count > 0 && missileObject != null){
            for(int i = 0; i < fireCount; i++){
                for(int j = 0; j < ShipPlates.Count; j++){                
                    GameObject missile = Instantiate(missileObject, ShipPlates[j].transform.position, ShipPlates[j].transform.rotation);
                    missile.SetActive(true);
                    float intervalOffset = UnityEngine.Random.Range(this.intervalOffset[0], this.intervalOffset[1]);
                    yield return new WaitForSeconds(intervalOffset);
                }
            }
            // Cleared only after a full volley, so the enable guard allows a fresh volley next
            // time.
            _animMultiFire = null;
        }        
    }    

    void RandomSortList()
    {
        // Swaps each slot with a randomly chosen slot anywhere in the list.
        for( int i = 0; i < ShipPlates.Count; i++ )
        {
            GameObject temp = ShipPlates[i];
            int randomIndex = UnityEngine.Random.Range(0, ShipPlates.Count);
            ShipPlates[i] = ShipPlates[randomIndex];
            ShipPlates[randomIndex] = temp;
        }
    }

    private void OnDisable()
    {
        // Deactivating the object stops its coroutines, so the handle no longer refers to a live volley.
        _animMultiFire = null;
    }

    private void OnEnable()
    {
        if(randomSort == true){
            RandomSortList();
        }
        // The guard keeps a second enable from starting an overlapping volley while one is still
        // running.
        if(_animMultiFire == null){
            Debug.Log("발사!!");
            _animMultiFire = StartCoroutine(FireMultiMisslieAction());        
            return;
        }
        
    }
}
