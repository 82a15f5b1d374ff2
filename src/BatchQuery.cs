namespace SylaNix.Creatio.Client.DataService
{
    using System.Collections.Generic;

    /// <summary>
    /// A batch of queries that are executed in one request.
    /// </summary>
    public class BatchQuery
    {
        /// <summary>
        /// The queries of the batch, in their order.
        /// </summary>
        public List<BaseQuery> Queries { get; set; }

        /// <summary>
        /// Whether current execution data is returned as a response to the request.
        /// </summary>
        public bool IncludeProcessExecutionData { get; set; }

        /// <summary>
        /// Whether the batch goes on when a sub-request throws an exception.
        /// </summary>
        public bool ContinueIfError { get; set; }
    }
}
