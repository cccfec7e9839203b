/*
 * Plays a named state on the interface Animator, then redraws the displayed values through
 * InterfaceUpdateData. Each public method pairs one state name with that refresh.
 */
using UnityEngine;

public class InterfaceAnimation : MonoBehaviour {

    public InterfaceUpdateData interfaceUpdate;
    public Animator InterfaceAnimator;

    
    public void ShowInterface()
    {
        // The refresh runs at once, not when the animation ends.
        InterfaceAnimator.Play("ShowInterface");
        interfaceUpdate.RefreshData();
    }

    public void HideInterface()
    {
        InterfaceAnimator.Play("HideInterface");
        interfaceUpdate.RefreshData();
    }

    public void IncreaseFood()
    {
        InterfaceAnimator.Play("foodIncrease");
        interfaceUpdate.RefreshData();
    }

    public void IncreaseEnergy()
    {
        InterfaceAnimator.Play("energyIncrease");
        interfaceUpdate.RefreshData();
    }

    public void IncreaseHealth()
    {
        InterfaceAnimator.Play("healthIncrease");
        interfaceUpdate.RefreshData();
    }

    public void IncreaseHappiness()
    {
        InterfaceAnimator.Play("happinessIncrease");
        interfaceUpdate.RefreshData();
    }

    public void IncreaseWeigth()
    {
        // The string must match the Animator state name exactly as it is spelled.
        InterfaceAnimator.Play("weigthIncrease");
        interfaceUpdate.RefreshData();
    }
}
