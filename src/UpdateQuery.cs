namespace SylaNix.Creatio.Client.DataService
{
    /// <summary>
    /// A query that updates records of its root schema.
    /// </summary>
    public class UpdateQuery : BaseQuery
    {
    }
}
