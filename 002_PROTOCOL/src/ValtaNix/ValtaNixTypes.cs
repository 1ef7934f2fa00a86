/*
 * Declares table contracts: ITable clears and adds ISetRow entries, each filled from an
 * NDataReader.Row, and ITableRtPatch updates one entry. IContextLoader reports success through its
 * bool and returns text through an out string. It also declares an output delegate and the
 * eTableType codes 0–3.
 */
namespace ValtaNix
{
    public interface IContextLoader
    {
        bool Load(string path, out string context);
    }

    public interface ISetRow
    {
        void SetData(NDataReader.Row row);
    }

    public interface ITable
    {
        void Clear();
        void Add(ISetRow data);
    }

    public interface ITableRtPatch
    {
        void Update(ISetRow data);
    }

    public delegate void delegateOutput(string msg);

    public enum eTableType : int
    {
        NONE = 0,
        TABLE = 1,
        GROUPBY = 2,
        INDEX = 3,
    };
}
