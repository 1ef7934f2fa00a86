/*
 * Stock for lab nodes carrying the gold cost that the lab node's CalcCost returns.
 */
namespace Skill.Tree.Stock
{
    public class Lab : IStock
    {
        public int _needGold = 0;
    };
}
