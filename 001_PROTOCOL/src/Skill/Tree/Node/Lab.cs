/*
 * Generic lab node whose cost is the gold amount on a Stock.Lab stock, or 0 when the stock is
 * another type.
 */
namespace Skill.Tree.Node
{
    public class Lab<T> :  INode
    {
        Value.Temp<T> _value;

        public Lab(IStock i_stock) : base (i_stock) { }
        public override int CalcCost()
        {
            if (!(STOCK is Skill.Tree.Stock.Lab))
                return 0;
            Skill.Tree.Stock.Lab labStock = STOCK as Skill.Tree.Stock.Lab;
            return labStock._needGold;
        }

        public override IValue GetValue() { return _value; }
    };
}
