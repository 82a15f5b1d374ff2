namespace SylaNix.Creatio.Client.DataService
{
    /// <summary>
    /// A query that selects records of its root schema.
    /// </summary>
    public class SelectQuery : BaseQuery
    {
    }
}
