// Stand-in of the host (Soneta.Business): the formatter that fills {Path} placeholders from a record.
using System.Text.RegularExpressions;

namespace Soneta.Business
{
    public static class PathDescriptorInfo
    {
        /// <summary>
        /// Replaces each {Path} with the value read from the provider along that property path;
        /// a null value gives empty text and a path that does not resolve stays as written.
        /// </summary>
        public static string Format(string text, object provider) =>
            Regex.Replace(text, @"\{([^{}]+)\}", match =>
            {
                object value = provider;
                foreach (string name in match.Groups[1].Value.Split('.'))
                {
                    if (value == null)
                        return string.Empty;
                    var property = value.GetType().GetProperty(name.Trim());
                    if (property == null)
                        return match.Value;
                    value = property.GetValue(value);
                }
                return value?.ToString() ?? string.Empty;
            });
    }
}
