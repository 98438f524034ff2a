/*
 * Extends Json.NET camel-case contract resolution so that registered JSON property names on
 * registered types are never serialized. IgnoreProperty must be called before the resolver first
 * builds a contract for a type, because Json.NET caches contracts per resolver and CreateProperty
 * reads the ignore table only then.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace TorvoTor.PerfectIt.Core.Helpers
{
    public class CamelCasePropertyNamesAndCustomIgnoreContractResolver : CamelCasePropertyNamesContractResolver
    {
        private readonly Dictionary<Type, HashSet<string>> _ignores;

        public CamelCasePropertyNamesAndCustomIgnoreContractResolver() : base()
        {
            _ignores = new Dictionary<Type, HashSet<string>>();
        }

        /// <summary>
        /// Names are matched after camel-casing, for example "firstName" rather than "FirstName";
        /// repeated names collapse in the set.
        /// </summary>
        public void IgnoreProperty(Type type, params string[] jsonPropertyNames)
        {
            if (!_ignores.ContainsKey(type))
            {
                _ignores[type] = new HashSet<string>();
            }

            foreach (var prop in jsonPropertyNames)
            {
                _ignores[type].Add(prop);
            }
        }

        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            // Matching uses DeclaringType, so an inherited property must be registered under the
            // base type that declares it.
            if (IsIgnored(property.DeclaringType, property.PropertyName))
                property.ShouldSerialize = x => false;

            return property;
        }

        private bool IsIgnored(Type type, string jsonPropertyName)
        {
            return _ignores.ContainsKey(type) && _ignores[type].Contains(jsonPropertyName);
        }
    }
}
