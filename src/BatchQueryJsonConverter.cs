namespace SylaNix.Creatio.Client.DataService.JsonConverters
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using SylaNix.Creatio.Client.DataService;

    /// <summary>
    /// Deserializes a BatchQuery object from JSON.
    /// </summary>
    public class BatchQueryJsonConverter : JsonConverter
    {
        /// <summary>
        /// Name of the property that contains query items.
        /// </summary>
        private readonly string _jsonQueryItemsPropertyName = "items";
    
        /// <summary>
        /// Name of the type property.
        /// </summary>
        private readonly string _jsonTypePropertyName = "__type";
    
        /// <summary>
        /// Name of the property that defines whether current execution data will be
        /// returned as a response to the request.
        /// </summary>
        private readonly string _jsonIncludeProcessExecutionDataPropertyName = "includeProcessExecutionData";
    
        /// <summary>
        /// Name of the property that determines whether the batch query will be stopped
        /// if a exception is thrown during execution of a sub-request.
        /// </summary>
        private readonly string _jsonContinueIfErrorPropertyName = "continueIfError";

        /// <inheritdoc />
        public override bool CanWrite => false;

        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            var jsonObject = JObject.Load(reader);
            var jsonQueryItems = (JArray)jsonObject[_jsonQueryItemsPropertyName];
            // Absent flags default to false.
            var batchQuery = new BatchQuery()
            {
                Queries = new List<BaseQuery>(),
                IncludeProcessExecutionData =
                    (bool)(jsonObject[_jsonIncludeProcessExecutionDataPropertyName] ?? false),
                ContinueIfError = (bool)(jsonObject[_jsonContinueIfErrorPropertyName] ?? false)
            };
            // A missing items property gives an empty batch that still carries the flags.
            if (jsonQueryItems == null)
            {
                return batchQuery;
            }

            foreach (var item in jsonQueryItems)
            {
                var typeValue = (string)item[_jsonTypePropertyName];
                // Items without a type name are skipped.
                if (!string.IsNullOrEmpty(typeValue))
                {
                    // The platform's namespace prefix is rewritten to the local one, so a platform
                    // type name resolves to the matching local query class. The rest of the name
                    // is kept unchanged.
                    typeValue = typeValue.Replace("Terrasoft.Nui.ServiceModel.DataContract",
                        "SylaNix.Creatio.Client.DataService");
                    var itemType = Type.GetType(typeValue);
                    // Only BaseQuery types may be built. Unknown or unrelated types are skipped
                    // silently, so the batch can hold fewer queries than there are items.
                    if (itemType == null || !typeof(BaseQuery).IsAssignableFrom(itemType))
                    {
                        continue;
                    }
                    // The item is deserialized as its concrete type, so that type's own properties
                    // are read.
                    var queryItem = serializer.Deserialize(item.CreateReader(), itemType);
                    if (queryItem is BaseQuery baseQuery)
                    {
                        batchQuery.Queries.Add(baseQuery);
                    }
                }
            }

            return batchQuery;
        }

        /// <inheritdoc />
        public override bool CanConvert(Type objectType)
        {
            // Matches BatchQuery exactly, not derived types.
            return objectType == typeof(BatchQuery);
        }
    }
}
