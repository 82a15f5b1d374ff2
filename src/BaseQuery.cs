namespace SylaNix.Creatio.Client.DataService
{
    /// <summary>
    /// Base class of every query that a batch can hold.
    /// </summary>
    public abstract class BaseQuery
    {
        /// <summary>
        /// Name of the root schema that the query works on.
        /// </summary>
        public string RootSchemaName { get; set; }
    }
}
