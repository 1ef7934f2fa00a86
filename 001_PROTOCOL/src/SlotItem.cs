/*
 * Base state for one slot view. It toggles a plus object, an empty-plus object and an optional FX
 * object, and keeps an open flag. Subtypes are reached through casting accessors.
 */
using UnityEngine;

public abstract class SlotItem
{
    protected UnityEngine.GameObject plus;
    protected UnityEngine.GameObject emptyPlus;
    protected UnityEngine.GameObject FX;
    protected int slotIndex;
    protected int row;
    private bool isOpen;

    public SlotItem(int slotIndex, int row, GameObject plus, GameObject emptyPlus, GameObject FX, bool isOpen)
    {
        this.plus = plus;
        this.row = row;
        this.emptyPlus = emptyPlus;
        this.FX = FX;
        this.slotIndex = slotIndex;
        this.isOpen = isOpen;
    }
    
    public bool IsOpen => isOpen;

    /// <summary>
    /// Reset hides the objects but leaves isOpen as it was, unlike Plus_Clear.
    /// </summary>
    public virtual void Reset()
    {
        plus.SetActive(false);
        emptyPlus.SetActive(false);
        if (FX != null)
        {
            FX.SetActive(false);
        }
    }

    public void Plus_Clear()
    {
        isOpen = false;
        plus.SetActive(false);
        emptyPlus.SetActive(false);
        if (FX != null)
        {
            FX.SetActive(false);
        }
    }

    public void Plus_Open()
    {
        isOpen = true;
        plus.SetActive(true);
        emptyPlus.SetActive(false);
        // FX is shown only for the slot whose own slotIndex and row are both 0, and only when an
        // FX object was given.
        if (FX != null && slotIndex == 0 && row == 0)
        {
            FX.SetActive(true);
        }
    }

    public void Plus_Close()
    {
        isOpen = false;
        plus.SetActive(false);
        emptyPlus.SetActive(true);
        if (FX != null && slotIndex == 0 && row == 0)
        {
            FX.SetActive(true);
        }
    }

    internal void DisableFX()
    {
        if (FX != null)
        {
            FX.SetActive(false);
        }        
    }

    /// <summary>
    /// These are direct casts. Using an accessor on the wrong subtype throws InvalidCastException,
    /// so each row type needs matching SlotItem subclasses.
    /// </summary>
    public ShipSlotItem Ship => (ShipSlotItem) this;
    public AirSlotItem Air => (AirSlotItem) this;
    public ArmySlotItem Army => (ArmySlotItem) this;

    public MissileSlotItem Missile => (MissileSlotItem) this;
}
