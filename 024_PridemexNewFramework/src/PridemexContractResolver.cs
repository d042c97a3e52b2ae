/*
 * Resolves converters the same way DefaultContractResolver does, returning the base lookup
 * unchanged.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace Pridemex.NewFramework
{
    public class PridemexContractResolver : DefaultContractResolver
    {
        protected override JsonConverter ResolveContractConverter(Type objectType)
        {
            var contract = base.ResolveContractConverter(objectType);
            return contract;
        }
    }
}
