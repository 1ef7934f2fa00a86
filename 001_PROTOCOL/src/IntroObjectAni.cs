/*
 * Gives an intro object an Animator reference assigned in the inspector.
 */
using UnityEngine;

public class IntroObjectAni : MonoBehaviour
{
    public Animator m_Animator;
}
