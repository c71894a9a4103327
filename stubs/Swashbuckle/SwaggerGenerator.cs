// Stand-in for the classic Swashbuckle package (not served here): a small generator of the
// Swagger 2.0 JSON document from Web API's ApiExplorer, with summaries from the XML comments file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Swashbuckle.Application
{
    /// <summary>One documented operation: what the page lists and the JSON carries.</summary>
    internal class SwaggerOperation
    {
        public string Method;
        public string Path;
        public string Summary;
        public JObject Json;
    }

    internal static class SwaggerGenerator
    {
        private static readonly string[] MethodOrder = { "get", "put", "post", "delete", "options", "head", "patch" };

        public static List<SwaggerOperation> GetOperations(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig)
        {
            var comments = XmlComments.Load(docsConfig.XmlCommentsPath);
            var operations = new List<SwaggerOperation>();
            var usedIds = new HashSet<string>(StringComparer.Ordinal);
            foreach (var api in httpConfig.Services.GetApiExplorer().ApiDescriptions)
            {
                if (api.ActionDescriptor == null || api.HttpMethod == null) continue;
                if (docsConfig.IgnoreObsolete && api.ActionDescriptor.GetCustomAttributes<ObsoleteAttribute>().Any()) continue;
                var path = NormalizePath(api.RelativePath);
                if (path.StartsWith("/swagger", StringComparison.OrdinalIgnoreCase)) continue;

                var method = (api.ActionDescriptor as ReflectedHttpActionDescriptor)?.MethodInfo;
                var memberName = method == null ? null : "M:" + method.DeclaringType.FullName.Replace('+', '.') + "." + method.Name;
                var controllerName = api.ActionDescriptor.ControllerDescriptor?.ControllerName ?? "Default";

                var operationId = controllerName + "_" + api.ActionDescriptor.ActionName;
                for (var n = 2; !usedIds.Add(operationId); n++)
                    operationId = controllerName + "_" + api.ActionDescriptor.ActionName + n;

                var summary = comments.Get(memberName, "summary") ?? api.Documentation;
                var op = new JObject
                {
                    ["tags"] = new JArray(controllerName),
                    ["operationId"] = operationId,
                };
                if (!string.IsNullOrEmpty(summary)) op["summary"] = summary;
                var remarks = comments.Get(memberName, "remarks");
                if (!string.IsNullOrEmpty(remarks)) op["description"] = remarks;

                var parameters = BuildParameters(api, path, comments, memberName);
                if (parameters.Count > 0) op["parameters"] = parameters;

                var ok = new JObject { ["description"] = "OK" };
                var responseSchema = SchemaFor(api.ResponseDescription?.ResponseType ?? api.ResponseDescription?.DeclaredType, 0);
                if (responseSchema != null) ok["schema"] = responseSchema;
                // Every operation gets a single "200" OK response, and void or IHttpActionResult
                // actions simply have no schema. Swashbuckle instead describes an action with no
                // response type as "204" No Content.
                op["responses"] = new JObject { ["200"] = ok };

                operations.Add(new SwaggerOperation { Method = api.HttpMethod.Method.ToLowerInvariant(), Path = path, Summary = summary, Json = op });
            }
            return operations
                .OrderBy(o => o.Path, StringComparer.OrdinalIgnoreCase)
                .ThenBy(o => { var i = Array.IndexOf(MethodOrder, o.Method); return i < 0 ? MethodOrder.Length : i; })
                .ToList();
        }

        public static JObject BuildDocument(HttpConfiguration httpConfig, SwaggerDocsConfig docsConfig, string host, string basePath)
        {
            var paths = new JObject();
            foreach (var op in GetOperations(httpConfig, docsConfig))
            {
                if (!(paths[op.Path] is JObject pathItem)) paths[op.Path] = pathItem = new JObject();
                // When actions share a path and method, only the first in sort order is written
                // and the others are dropped silently. Swashbuckle throws NotSupportedException
                // for such a conflict unless ResolveConflictingActions is configured.
                if (pathItem[op.Method] == null) pathItem[op.Method] = op.Json;
            }

            var doc = new JObject
            {
                ["swagger"] = "2.0",
                ["info"] = new JObject { ["version"] = docsConfig.Version, ["title"] = docsConfig.Title },
            };
            if (!string.IsNullOrEmpty(host)) doc["host"] = host;
            doc["basePath"] = string.IsNullOrEmpty(basePath) ? "/" : basePath;
            doc["paths"] = paths;

            var key = docsConfig.ApiKeyScheme;
            if (key != null)
            {
                var scheme = new JObject { ["type"] = "apiKey", ["name"] = key.KeyName, ["in"] = key.KeyIn };
                if (key.KeyDescription != null) scheme["description"] = key.KeyDescription;
                doc["securityDefinitions"] = new JObject { [key.SchemeName] = scheme };
                // Here the key becomes a document-wide security requirement on every operation.
                // Swashbuckle's ApiKey adds only the securityDefinitions entry.
                doc["security"] = new JArray(new JObject { [key.SchemeName] = new JArray() });
            }
            return doc;
        }

        /// <summary>"/" + the relative path without its query part, with "{id:int}" and "{id?}" written "{id}".</summary>
        private static string NormalizePath(string relativePath)
        {
            var path = relativePath ?? "";
            var q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            path = System.Text.RegularExpressions.Regex.Replace(path, @"\{\*?([^}:?=]+)[^}]*\}", "{$1}");
            return "/" + path.TrimStart('/');
        }

        private static JArray BuildParameters(ApiDescription api, string path, XmlComments comments, string memberName)
        {
            var result = new JArray();
            foreach (var p in api.ParameterDescriptions)
            {
                var type = p.ParameterDescriptor?.ParameterType;
                if (type == typeof(CancellationToken)) continue;
                var description = comments.GetParam(memberName, p.Name) ?? p.Documentation;

                if (p.Source == ApiParameterSource.FromBody)
                {
                    result.Add(Parameter(p.Name, "body", true, description, new JObject { ["schema"] = SchemaFor(type, 0) ?? new JObject { ["type"] = "object" } }));
                }
                else if (path.IndexOf("{" + p.Name + "}", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result.Add(Parameter(p.Name, "path", true, description, SimpleType(type)));
                }
                else if (type != null && !IsSimple(type) && !IsCollection(type))
                {
                    // A complex type bound from the URI: one query parameter per settable property.
                    foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite && x.GetIndexParameters().Length == 0))
                        result.Add(Parameter(prop.Name, "query", false, null, SimpleType(prop.PropertyType)));
                }
                else
                {
                    var optional = p.ParameterDescriptor?.IsOptional ?? true;
                    result.Add(Parameter(p.Name, "query", !optional, description, SimpleType(type)));
                }
            }
            return result;
        }

        private static JObject Parameter(string name, string location, bool required, string description, JObject typeInfo)
        {
            var param = new JObject { ["name"] = name, ["in"] = location, ["required"] = required };
            if (!string.IsNullOrEmpty(description)) param["description"] = description;
            foreach (var prop in typeInfo.Properties()) param[prop.Name] = prop.Value;
            return param;
        }

        /// <summary>type/format (and items) for a non-body parameter.</summary>
        private static JObject SimpleType(Type type)
        {
            var schema = SchemaFor(type, 1) ?? new JObject { ["type"] = "string" };
            if ((string)schema["type"] == "object") return new JObject { ["type"] = "string" };
            if (schema["items"] is JObject items && (string)items["type"] == "object") schema["items"] = new JObject { ["type"] = "string" };
            return schema;
        }

        /// <summary>A plain inline schema; complex types get their properties one level deep.</summary>
        private static JObject SchemaFor(Type type, int depth)
        {
            if (type == null || type == typeof(void) || typeof(IHttpActionResult).IsAssignableFrom(type)
                || typeof(System.Net.Http.HttpResponseMessage).IsAssignableFrom(type))
                return null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            // Enums are described by their member names as strings. By default Swashbuckle
            // describes them as int32 integers listing the numeric values, unless
            // DescribeAllEnumsAsStrings is set.
            if (type.IsEnum) return new JObject { ["type"] = "string", ["enum"] = new JArray(Enum.GetNames(type)) };
            if (type == typeof(bool)) return new JObject { ["type"] = "boolean" };
            if (type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort) || type == typeof(int) || type == typeof(uint))
                return new JObject { ["type"] = "integer", ["format"] = "int32" };
            if (type == typeof(long) || type == typeof(ulong)) return new JObject { ["type"] = "integer", ["format"] = "int64" };
            if (type == typeof(float)) return new JObject { ["type"] = "number", ["format"] = "float" };
            if (type == typeof(double) || type == typeof(decimal)) return new JObject { ["type"] = "number", ["format"] = "double" };
            if (type == typeof(DateTime) || type == typeof(DateTimeOffset)) return new JObject { ["type"] = "string", ["format"] = "date-time" };
            if (type == typeof(Guid)) return new JObject { ["type"] = "string", ["format"] = "uuid" };
            if (type == typeof(byte[])) return new JObject { ["type"] = "string", ["format"] = "byte" };
            if (IsSimple(type)) return new JObject { ["type"] = "string" };
            if (IsCollection(type))
            {
                var element = type.IsArray ? type.GetElementType()
                    : type.GetInterfaces().Concat(new[] { type })
                        .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
                return new JObject { ["type"] = "array", ["items"] = SchemaFor(element, depth) ?? new JObject { ["type"] = "object" } };
            }
            // Complex types are written inline where they occur, with no entries in "definitions"
            // and no $ref. Swashbuckle registers each type under definitions and refers to it
            // there.
            var schema = new JObject { ["type"] = "object" };
            if (depth < 1)
            {
                var props = new JObject();
                foreach (var prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.GetIndexParameters().Length == 0))
                    props[prop.Name] = SchemaFor(prop.PropertyType, depth + 1) ?? new JObject { ["type"] = "object" };
                if (props.Count > 0) schema["properties"] = props;
            }
            return schema;
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Uri);
        }

        private static bool IsCollection(Type type) =>
            type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) && !typeof(IDictionary).IsAssignableFrom(type);
    }

    /// <summary>The compiler's XML documentation file, read when it exists; cached until it changes.</summary>
    internal class XmlComments
    {
        private static readonly object Gate = new object();
        private static string _cachedPath;
        private static DateTime _cachedStamp;
        private static XmlComments _cached;
        private static readonly XmlComments Empty = new XmlComments(new List<XElement>());

        private readonly List<XElement> _members;

        private XmlComments(List<XElement> members)
        {
            _members = members;
        }

        public static XmlComments Load(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return Empty;
            lock (Gate)
            {
                var stamp = File.GetLastWriteTimeUtc(path);
                if (_cached != null && _cachedPath == path && _cachedStamp == stamp) return _cached;
                try
                {
                    var members = XDocument.Load(path).Descendants("member").ToList();
                    _cached = new XmlComments(members);
                }
                catch (Exception)
                {
                    _cached = Empty; // an unreadable file documents nothing
                }
                _cachedPath = path;
                _cachedStamp = stamp;
                return _cached;
            }
        }

        /// <summary>The member whose name is "M:Type.Method" or starts with "M:Type.Method(".</summary>
        private XElement Find(string memberName)
        {
            if (memberName == null) return null;
            return _members.FirstOrDefault(m =>
            {
                var name = (string)m.Attribute("name");
                return name != null && name.StartsWith(memberName, StringComparison.Ordinal)
                    && (name.Length == memberName.Length || name[memberName.Length] == '(');
            });
        }

        public string Get(string memberName, string element) => Clean(Find(memberName)?.Element(element));

        public string GetParam(string memberName, string paramName) =>
            Clean(Find(memberName)?.Elements("param").FirstOrDefault(p => (string)p.Attribute("name") == paramName));

        private static string Clean(XElement element)
        {
            if (element == null) return null;
            // <see cref="T:Foo.Bar"/> reads as "Bar"; whitespace runs collapse to one space.
            var text = string.Concat(element.Nodes().Select(n =>
                n is XElement e ? (e.Value.Length > 0 ? e.Value : ((string)e.Attribute("cref") ?? (string)e.Attribute("name") ?? "").Split('.').Last()) : n.ToString()));
            text = System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, @"\s+", " ").Trim());
            return text.Length == 0 ? null : text;
        }
    }
}
