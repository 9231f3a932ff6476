/*
 * Changes the names Json.NET uses for serialized properties by passing each name through the
 * ToSnakeCase extension with a separator. The snake-case subclass sets that separator to an
 * underscore.
 */
using Newtonsoft.Json.Serialization;
using Telrador.Common.Services.Extensions;

namespace Telrador.Common.Services.Resolvers
{
    public class DelimiterSeparatedPropertyNamesContractResolver : DefaultContractResolver
    {
        readonly string _separator;

        /// <summary>
        /// Protected, so only subclasses choose the separator.
        /// </summary>
        protected DelimiterSeparatedPropertyNamesContractResolver(char separator)
        {
            _separator = separator.ToString();
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            return propertyName.ToSnakeCase(_separator);
        }
    }

    public class SnakeCasePropertyNamesContractResolver : DelimiterSeparatedPropertyNamesContractResolver
    {
        public SnakeCasePropertyNamesContractResolver() : base('_')
        {
        }
    }
}
