/// <summary>
/// One unit as the replay samples it: its kind, its class, and the combat object it stands for.
/// </summary>
public class UnitEntry<TKind, TClass, TCombatable>
{
    public TKind kind;
    public TClass unitClass;
    public TCombatable combatable;

    public UnitEntry(TKind kind, TClass unitClass, TCombatable combatable)
    {
        this.kind = kind;
        this.unitClass = unitClass;
        this.combatable = combatable;
    }
}
