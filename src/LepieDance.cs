/*
 * Drives five outfit animators together through one shared integer parameter, and a separate
 * animator through a bool for the battle disturbance. Both public methods first set that parameter
 * to 0 on all five parts, so the parts stay on the same value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class LepieDance : MonoBehaviour
{
    [Header("Defulat Lepie Animator")]
    [SerializeField] private Animator bodyAnimator;
    [SerializeField] private Animator hatAnimator;
    [SerializeField] private Animator clothAnimator;
    [SerializeField] private Animator shoesAnimator;
    [SerializeField] private Animator accAnimator;

    [Header("Dance Battle Animator")]
    [SerializeField] private  Animator lepiesDisturbanceAnimator;
    
    public void Dance(int _danceNum)
    {
        bodyAnimator.SetInteger("DanceValue", 0);
        hatAnimator.SetInteger("DanceValue", 0);
        clothAnimator.SetInteger("DanceValue", 0);
        shoesAnimator.SetInteger("DanceValue", 0);
        accAnimator.SetInteger("DanceValue", 0);

        bodyAnimator.SetInteger("DanceValue", _danceNum);
        hatAnimator.SetInteger("DanceValue", _danceNum);
        clothAnimator.SetInteger("DanceValue", _danceNum);
        shoesAnimator.SetInteger("DanceValue", _danceNum);
        accAnimator.SetInteger("DanceValue", _danceNum);
    }

    public void Disturbance(bool _isDisturbance)
    {
        // The dance parameter is zeroed here so any dance stops before the disturbance flag
        // changes, whether the flag is being set or cleared.
        bodyAnimator.SetInteger("DanceValue", 0);
        hatAnimator.SetInteger("DanceValue", 0);
        clothAnimator.SetInteger("DanceValue", 0);
        shoesAnimator.SetInteger("DanceValue", 0);
        accAnimator.SetInteger("DanceValue", 0);

        lepiesDisturbanceAnimator.SetBool("Disturbance", _isDisturbance);
    }
}
