namespace SylaNix.Creatio.Client.DataService
{
    /// <summary>
    /// A query that deletes records of its root schema.
    /// </summary>
    public class DeleteQuery : BaseQuery
    {
    }
}
