using UnityEngine;

/// <summary>
/// What BattleInfo draws on: a row bound to BattleInfo.Components that shows and reads its
/// controls.
/// </summary>
public interface IBattleInfoUI
{
    T GetControl<T>(System.Enum pEnum) where T : Component;

    GameObject SetActive(System.Enum pEnum, bool pValue);
}
