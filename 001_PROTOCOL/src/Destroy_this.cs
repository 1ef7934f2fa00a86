/*
 * Gives a public method that destroys this component while its GameObject stays.
 */
using UnityEngine;

public class Destroy_this : MonoBehaviour
{
    public void fn_Destroy_this()   
    {
        Destroy(this);              //오브젝트에서 스크립트 삭제하기
    }
}
