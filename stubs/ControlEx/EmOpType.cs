// Stand-in for Com.ControlEx's EmOpType (not served by any registry): whether an edit form adds or edits a record.
namespace Com.ControlEx
{
    public enum EmOpType
    {
        Add,
        Edit
    }
}
