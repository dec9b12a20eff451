/*
 * Lets an assembly declare, through an assembly-level attribute, a data type that email templates
 * can use as their context. Types collects these declared types from the loaded assemblies once
 * and caches the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Soneta.Tools;

namespace Selrator.Enova.EmailTemplates
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class EmailTemplateDataSourceProviderAttribute : Attribute
    {
        public EmailTemplateDataSourceProviderAttribute(Type dataType)
        {
            DataType = dataType;
        }

        public Type DataType { get; }

        /// <summary>
        /// Assemblies are skipped when their full name starts with one of these prefixes. Changes
        /// to the set after Types is first read have no effect, because the result is cached.
        /// </summary>
        public static HashSet<string> IgnoredNamespacePrefixes { get; } = new HashSet<string>
        {
            "System",
            "Microsoft",
            "DevExpress",
            "Soneta",
        };

        private static readonly object typesLock = new object();

        private static Type[] types;

        public static Type[] Types => types ?? (types = GetFromAssemblies().ToArray());

        private static IEnumerable<Type> GetFromAssemblies()
        {
            // Because this is an iterator, the lock is taken when enumeration begins and held
            // until ToArray has finished.
            lock (typesLock)
                foreach (var assembly in AssemblyAttributes.GetAssemblies().Where(assembly => !IgnoredNamespacePrefixes.Any(s => assembly.FullName?.StartsWith(s) == true)))
                    foreach (var attribute in assembly.GetCustomAttributes<EmailTemplateDataSourceProviderAttribute>())
                        yield return attribute.DataType;
        }
    }
}
