namespace SylaNix.Creatio.Client.DataService
{
    /// <summary>
    /// A query that inserts records of its root schema.
    /// </summary>
    public class InsertQuery : BaseQuery
    {
    }
}
