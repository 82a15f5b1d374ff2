namespace SylaNix.Creatio.Client.DataService.Tests
{
    using Newtonsoft.Json;
    using SylaNix.Creatio.Client.DataService;
    using SylaNix.Creatio.Client.DataService.JsonConverters;
    using Xunit;

    /// <summary>
    /// Tests of reading a batch query with <see cref="BatchQueryJsonConverter"/>.
    /// </summary>
    public class BatchQueryJsonConverterTests
    {
        private const string Prefix = "Terrasoft.Nui.ServiceModel.DataContract.";

        private static BatchQuery Read(string json) =>
            JsonConvert.DeserializeObject<BatchQuery>(json.Replace('\'', '"'), new BatchQueryJsonConverter());

        /// <summary>
        /// Each item becomes a query of its own type, with the batch's flags.
        /// </summary>
        [Fact]
        public void ReadsTypedQueriesAndFlags()
        {
            var batch = Read("{'continueIfError': true, 'items': [" +
                "{'__type': '" + Prefix + "SelectQuery', 'rootSchemaName': 'Contact'}," +
                "{'__type': '" + Prefix + "DeleteQuery', 'rootSchemaName': 'Account'}]}");

            Assert.Collection(batch.Queries,
                q => Assert.Equal("Contact", Assert.IsType<SelectQuery>(q).RootSchemaName),
                q => Assert.Equal("Account", Assert.IsType<DeleteQuery>(q).RootSchemaName));
            Assert.True(batch.ContinueIfError);
            Assert.False(batch.IncludeProcessExecutionData);
        }

        /// <summary>
        /// Flags are read without items, and default to false.
        /// </summary>
        [Fact]
        public void ReadsFlagsWithoutItems()
        {
            var batch = Read("{'includeProcessExecutionData': true}");
            Assert.Empty(batch.Queries);
            Assert.True(batch.IncludeProcessExecutionData);
            Assert.False(batch.ContinueIfError);
        }

        /// <summary>
        /// Items with no type, an unknown type or a type that is no query are skipped.
        /// </summary>
        [Fact]
        public void SkipsItemsThatAreNoQueries()
        {
            var batch = Read("{'items': [{'rootSchemaName': 'A'}," +
                "{'__type': '" + Prefix + "MergeQuery', 'rootSchemaName': 'B'}," +
                "{'__type': 'System.String', 'rootSchemaName': 'C'}," +
                "{'__type': '" + Prefix + "UpdateQuery', 'rootSchemaName': 'D'}]}");

            var query = Assert.IsType<UpdateQuery>(Assert.Single(batch.Queries));
            Assert.Equal("D", query.RootSchemaName);
        }
    }
}
