using System;
using System.Collections;
using System.Linq;
using Newtonsoft.Json.Serialization;

namespace Server.Localization
{
    /// <summary>
    /// Writes a dictionary as an array of key/value pairs and reads it back, so that its keys may be objects.
    /// </summary>
    public class DictionaryAsArrayResolver : DefaultContractResolver
    {
        protected override JsonContract CreateContract(Type objectType)
        {
            if (objectType.GetInterfaces().Contains(typeof(IDictionary)))
                return CreateArrayContract(objectType);
            return base.CreateContract(objectType);
        }
    }
}
