namespace VTPortal.BLL
{
    /// <summary>
    /// Owner of a VtpList: told of each item added to or removed from the list, so that it can
    /// keep its DAL entity's collection in step.
    /// </summary>
    public interface IAddRemoveListener<T>
    {
        void Add(T obj);
        void Remove(T obj);
    }
}
