/*
 * Generic IValue wrapper that holds a single value of type T.
 */
namespace Skill.Tree.Value
{
    public class Temp<T> : IValue
    {
        public T _value;
    }
}
